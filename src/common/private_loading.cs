/*
 * A segmented progress bar drawn by hand. Value is clamped into Minimum..Maximum, and OnPaint
 * fills a proportional number of equal blocks from the left with one horizontal gradient spanning
 * the whole control; the remaining blocks get EmptyBlockColor. Every property setter invalidates
 * the control to force a repaint, and DoubleBuffered keeps those repeated repaints from
 * flickering.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace common
{
    class private_loading : Control
    {
        private int _value = 0;
        private int _minimum = 0;
        /// <summary>
        /// This backing field is public, so assigning it directly bypasses the Maximum setter's
        /// adjustments and repaint.
        /// </summary>
        public int _maximum = 40;
        private int _blockCount = 10;
        private int _blockSpacing = 2;
        private Color _gradientStartColor = Color.LightSkyBlue;
        private Color _gradientEndColor = Color.RoyalBlue;
        private Color _emptyBlockColor = Color.LightGray;

        public private_loading()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(300, 30);
            this.BackColor = Color.White;
            this.ForeColor = Color.Gray;
        }

        public int Value
        {
            get { return _value; }
            set
            {
                // Out-of-range input is pinned: with the default 0..40, 55 becomes 40 and -3
                // becomes 0.
                _value = Math.Max(_minimum, Math.Min(_maximum, value));
                this.Invalidate();
            }
        }
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                // Raising Minimum pulls Value and, if needed, Maximum up with it, so Minimum ≤
                // Value ≤ Maximum still holds.
                if (_value < _minimum) _value = _minimum;
                if (_maximum < _minimum) _maximum = _minimum;
                this.Invalidate();
            }
        }
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                // Lowering Maximum pulls Value and, if needed, Minimum down with it, keeping the
                // same ordering.
                if (_value > _maximum) _value = _maximum;
                if (_minimum > _maximum) _minimum = _maximum;
                this.Invalidate();
            }
        }
        public int BlockCount
        {
            get { return _blockCount; }
            set
            {
                // At least one block is kept, so the block-width division in OnPaint never divides
                // by zero.
                _blockCount = Math.Max(1, value);
                this.Invalidate();
            }
        }
        public int BlockSpacing
        {
            get { return _blockSpacing; }
            set
            {
                _blockSpacing = Math.Max(0, value);
                this.Invalidate();
            }
        }
        public Color GradientStartColor
        {
            get { return _gradientStartColor; }
            set
            {
                _gradientStartColor = value;
                this.Invalidate();
            }
        }
        public Color GradientEndColor
        {
            get { return _gradientEndColor; }
            set
            {
                _gradientEndColor = value;
                this.Invalidate();
            }
        }
        public Color EmptyBlockColor
        {
            get { return _emptyBlockColor; }
            set
            {
                _emptyBlockColor = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            e.Graphics.Clear(this.BackColor);

            // Example with the defaults: Value 22 in 0..40 gives 0.55, and 10 × 0.55 = 5.5 rounds
            // to 6 filled blocks. Math.Round rounds halves to even, so 4.5 would give 4.
            float percentage = (float)(_value - _minimum) / (_maximum - _minimum);
            int filledBlocks = (int)Math.Round(_blockCount * percentage);
            // Two pixels and all gaps are taken off before dividing. For example, width 300 with
            // 10 blocks and spacing 2 gives 300 - 2 - 18 = 280, or 28 px per block; any integer
            // remainder stays blank at the right.
            int totalWidth = this.Width - 2 - ((_blockCount - 1) * _blockSpacing);
            int blockWidth = totalWidth / _blockCount;
            int blockHeight = this.Height;

            // The brush spans the full control width, so each filled block shows its own slice of
            // one continuous gradient instead of restarting it.
            Rectangle gradientRect = new Rectangle(0, 0, this.Width, blockHeight);
            using (LinearGradientBrush brush = new LinearGradientBrush(
                gradientRect, _gradientStartColor, _gradientEndColor, LinearGradientMode.Horizontal))
            {
                for (int i = 0; i < _blockCount; i++)
                {
                    int x = i * (blockWidth + _blockSpacing);
                    int y = 0;
                    Rectangle blockRect = new Rectangle(x, y, blockWidth, blockHeight);

                    if (i < filledBlocks)
                    {
                        e.Graphics.FillRectangle(brush, blockRect);
                    }
                    else
                    {
                        using (SolidBrush emptyBrush = new SolidBrush(_emptyBlockColor))
                        {
                            e.Graphics.FillRectangle(emptyBrush, blockRect);
                        }
                    }
                }
            }
        }
    }
}

/*
 * A shared message log and a set of UI events. AddMessage prepends a timestamped line under a
 * lock, caps the list at 100 entries, logs the text and raises OnNotification. Messages hands out
 * a copy of the newest 20. ShowButtonSiui, VisibleSiuiInfo and SendGuid only raise their events
 * for whatever has subscribed.
 */
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;

namespace eClient.Infrastructure
{
    public class Notification
    {
        public event Action OnNotification;
        public event Action OnSendGuid;
        public event Action OnShowButtonSiui;
        public event Action<bool> OnVisibleSiuiInfo;


        private readonly object _lock = new object();
        private List<string> _messages = new List<string>();
        private readonly ILogger<Notification> _log;

        public Notification(ILogger<Notification> log)
        {
            _log= log;
        }

        public List<string> Messages
        {
            // Returns a copy, newest first, so callers can enumerate it without holding the lock.
            get { lock (_lock) { return _messages.Take(20).ToList(); } }
        }
        
        public void AddMessage(string message)
        {
            lock (_lock)
            { 
                _messages.Insert(0, $"{DateTime.Now} {message}");
                // Once the 101st line is inserted at the front, the oldest line at the end is
                // removed, which keeps the count at 100.
                if(_messages.Count > 100)
                    _messages.RemoveAt(_messages.Count-1);
            }
            _log.LogInformation(message ?? "");
            // The event is raised after the lock is released, so handlers do not run while holding
            // it.
            NotifyStateChanged();
        }

        public void NotifyStateChanged() => OnNotification?.Invoke();


        public void SendGuid() => OnSendGuid?.Invoke();
        public void ShowButtonSiui() => OnShowButtonSiui?.Invoke();
        public void VisibleSiuiInfo(bool visible) => OnVisibleSiuiInfo?.Invoke(visible);
        
       
    }
}

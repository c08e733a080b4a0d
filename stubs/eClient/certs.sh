#!/bin/bash
# Test certificates for the eClient stand-ins, made at run/test time and never committed:
# a CA, the SIUI stand-in's server certificate (127.0.0.1, localhost) and a user certificate with
# its key. The user certificate (with key) goes into the current user's .NET store CurrentUser\My
# (~/.dotnet/corefx/cryptography/x509stores/my/<thumbprint>.pfx), and the CA into the system trust
# (/usr/local/share/ca-certificates + update-ca-certificates), which .NET on Linux trusts, so the
# ChainTrust checks in eClient pass. Idempotent: existing, still valid files are kept.
# Output folder: $STUB_CERTS, default stubs/eClient/bin/certs (git-ignored).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dir="${STUB_CERTS:-$here/bin/certs}"
mkdir -p "$dir"
cd "$dir"

valid() { [ -s "$1" ] && openssl x509 -in "$1" -noout -checkend 86400 >/dev/null 2>&1; }

if ! valid ca.crt || [ ! -s ca.key ]; then
  rm -f ca.* server.* user.*
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout ca.key -out ca.crt \
    -subj "/CN=eClient Stub Test CA" \
    -addext "basicConstraints=critical,CA:true" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
fi

# issue NAME SUBJECT EXTENSIONS: key + certificate signed by the CA, and a password-less pfx.
issue() {
  valid "$1.crt" && [ -s "$1.pfx" ] && return 0
  openssl req -newkey rsa:2048 -nodes -keyout "$1.key" -out "$1.csr" -subj "$2" 2>/dev/null
  printf '%b' "$3" > "$1.ext"
  openssl x509 -req -in "$1.csr" -CA ca.crt -CAkey ca.key -set_serial "0x$(openssl rand -hex 8)" \
    -days 825 -sha256 -extfile "$1.ext" -out "$1.crt" 2>/dev/null
  openssl pkcs12 -export -in "$1.crt" -inkey "$1.key" -out "$1.pfx" -passout pass: -name "$1"
  rm -f "$1.csr" "$1.ext"
}
issue server "/CN=127.0.0.1" \
  "basicConstraints=CA:false\nkeyUsage=critical,digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\nsubjectAltName=IP:127.0.0.1,DNS:localhost\n"
issue user "/CN=Medic Test/O=eClient Stub Clinic/C=RO" \
  "basicConstraints=CA:false\nkeyUsage=critical,digitalSignature,nonRepudiation,keyEncipherment\nextendedKeyUsage=clientAuth,emailProtection\n"

# The user certificate with its key into CurrentUser\My; drop older ones from a test CA of this script.
store="${HOME}/.dotnet/corefx/cryptography/x509stores/my"
mkdir -p "$store"
thumb="$(openssl x509 -in user.crt -noout -fingerprint -sha1 | sed 's/.*=//; s/://g')"
for f in "$store"/*.pfx; do
  [ -e "$f" ] && [ "$(basename "$f" .pfx)" != "$thumb" ] || continue
  if openssl pkcs12 -in "$f" -nokeys -passin pass: 2>/dev/null | openssl x509 -noout -issuer 2>/dev/null | grep -q "eClient Stub Test CA"; then
    rm -f "$f"
  fi
done
cp user.pfx "$store/$thumb.pfx"

# The CA into the system trust store (needs root; otherwise say so).
target=/usr/local/share/ca-certificates/eclient-stub-ca.crt
if ! cmp -s ca.crt "$target" 2>/dev/null; then
  if [ -w /usr/local/share/ca-certificates ] || [ "$(id -u)" = 0 ]; then
    mkdir -p /usr/local/share/ca-certificates
    cp ca.crt "$target"
    update-ca-certificates >/dev/null 2>&1 || update-ca-certificates
  else
    echo "certs.sh: not root, copy $dir/ca.crt to $target and run update-ca-certificates" >&2
  fi
fi
echo "certs in $dir (user certificate $thumb)"

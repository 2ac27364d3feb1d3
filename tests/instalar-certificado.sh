#!/bin/bash
# Makes an ICP-style self-signed test certificate (CNPJ in otherName 2.16.76.1.3.3, CPF of the
# holder in 2.16.76.1.3.1) and installs it with its private key into Mono's CurrentUser store.
# Usage: tests/instalar-certificado.sh [CNPJ]   (a real certificate: only the last steps, with its .pfx)
set -e
cnpj=${1:-11222333000181}
d=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=EMPRESA TESTE:$cnpj" \
    -addext "subjectAltName=otherName:2.16.76.1.3.3;OCTETSTRING:$cnpj,otherName:2.16.76.1.3.1;OCTETSTRING:0101198012345678901" \
    -keyout "$d/chave.pem" -out "$d/certificado.pem" 2>/dev/null
# openssl 3 must write the PFX with the legacy algorithms that Mono reads.
openssl pkcs12 -export -in "$d/certificado.pem" -inkey "$d/chave.pem" -out "$d/certificado.pfx" -passout pass:teste \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
certmgr -add -c -p teste My "$d/certificado.pfx" >/dev/null
# certmgr writes the store "My"; Mono opens CurrentUser\My as "MY" (and may have made it empty).
m=~/.config/.mono/certs
if [ ! -L "$m/MY" ]; then
    cp -n "$m"/MY/* "$m/My/" 2>/dev/null || true
    rm -rf "$m/MY" && ln -s My "$m/MY"
fi
rm -rf "$d"
echo "Certificado de teste instalado (CNPJ $cnpj)."

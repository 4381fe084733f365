#!/bin/sh
# Stand-in for the updater's download server (frmUpdate.UpdateClient): makes the zip files that
# Version.ini names (line: n,file,gubun,version; gubun a unzips into "Resource Data", d into the
# app folder) from files/, with the password string that frmUpdate passes to UnZipFile, taken from
# the code as it stands. Serve this folder with: python3 -m http.server 8000 --bind 127.0.0.1
cd "$(dirname "$0")" || exit 1
PW=$(grep -o 'UnZipFile(dList.path, "[^"]*"' ../../SmartUpdate/src/frmUpdate.cs | head -n 1 | cut -d'"' -f2)
for f in files/*; do
	n=$(basename "$f"); rm -f "${n%.*}.ZIP"
	(cd files && zip -q -X -P "$PW" "../${n%.*}.ZIP" "$n")
done

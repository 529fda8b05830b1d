#!/bin/sh
# Makes the sample images with zint (Debian package zint); 4 pixels a module.
set -e
cd "$(dirname "$0")"
z() { out=$1; shift; zint --barcode=92 --scale=2 --output="$out" "$@"; }
z aztec1.png --vers=1 --data="HELLO WORLD"
z aztec2.png --vers=2 --data="Hello World 2026, 12345"
z aztec4.png --vers=3 --data="http://www.example.com/aztec?id=42&lang=en"
z aztec5.png --vers=4 --esc --data="Name:\tAztec\r\nMail: info@example.com ~ ^_^ \\\\ |"
z aztec6.png --vers=6 --structapp=1,2,SAMPLE --data="Full range, two layers"
z aztec7.png --vers=10 --data="The reference grid crosses this full-range symbol of six layers: it holds upper and lower case, digits 0123456789 and punctuation (like this)!"
z aztec8.png --eci=3 --data="Café Müller: 3½ Größen"
z aztec9.png --rotate=90 --data="Turned symbol 30"
z aztec10.png --fg=909090 --bg=C0C0C0 --data="Low contrast"

#!/usr/bin/env bash
# Builds the program, then runs it under Mono as a user would, in a folder holding drive C: as a subfolder.
cd "$(dirname "$0")/.." && dotnet build src -v q -nologo || exit 1
exe=$PWD/src/bin/Debug/net48/ConsoleApplication1.exe pass=0 fail=0
dir=$(mktemp -d) && trap 'rm -rf "$dir"' EXIT && cd "$dir"
run() { out=$(temp=$dir/t MONO_IOMAP=all mono "$exe"); echo "$? $(grep -o '^Please.*\|^Could not copy [^:]*' <<<"$out" | sort | tr '\n' ' ')$(find . | sort | tr '\n' ' ')"; }
check() { if [ "$2" = "$3" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1: got '$2'"; fi; }
mkdir -p C:/Pics t/tmp_pic_file
echo old > C:/Pics/a.jpg
echo new > t/tmp_pic_file/C..._-_Pics_-_a.jpg
echo x > t/tmp_pic_file/C_-_Pics_-_x.jpg
echo y > t/tmp_pic_file/C..._-_Gone_-_b.jpg
staged="./t/tmp_pic_file ./t/tmp_pic_file/C..._-_Gone_-_b.jpg ./t/tmp_pic_file/C..._-_Pics_-_a.jpg ./t/tmp_pic_file/C_-_Pics_-_x.jpg "
check "put back, failures reported and kept" "$(run) $(cat C:/Pics/a.jpg)" "0 Could not copy C..._-_Gone_-_b.jpg Could not copy C_-_Pics_-_x.jpg Please Wait ............ . ./C: ./C:/Pics ./C:/Pics/a.jpg ./t $staged new"
mkdir C:/Gone && rm t/tmp_pic_file/C_-_Pics_-_x.jpg
files=". ./C: ./C:/Gone ./C:/Gone/b.jpg ./C:/Pics ./C:/Pics/a.jpg ./t "
check "all put back, staging gone" "$(run) $(cat C:/Gone/b.jpg)" "0 Please Wait ............ $files y"
check "no staging folder" "$(run)" "0 Please Wait ............ $files"
echo "$pass passed, $fail failed"
[ $fail = 0 ]

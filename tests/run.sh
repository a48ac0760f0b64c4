#!/usr/bin/env bash
# Builds, then runs the program with mono as the README says, HOME a new temporary folder.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q || exit 1
exe=$PWD/bin/Debug/net48/MyBackGroundSetter.exe
export HOME=$(mktemp -d)
key=$HOME/.mono/registry/CurrentUser/"control panel"/desktop
mkdir -p "$key"
pass=0 fail=0
check() { if [ $? = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }

# no argument: fails before anything is printed or written
out=$(mono "$exe" 2>/dev/null); rc=$?
[ $rc != 0 ] && [ -z "$out" ] && [ ! -e "$key/values.xml" ]; check no-argument

# the job
pic=$HOME/my.png; echo picture > "$pic"
out=$(mono "$exe" "$pic"); values=$(tr '\n' ' ' < "$key/values.xml")
[[ $out == *Done && $values == *'"PicturePosition" type="string">2<'* &&
  $values == *'"TileWallpaper" type="string">0<'* && $(cat ~/.wallpaper) == "$pic" ]]; check job

# a relative path is set as a full path
(cd ~ && mono "$exe" my.png >/dev/null) && [ "$(cat ~/.wallpaper)" = "$pic" ]; check relative-path

# a missing picture: no Done, a failing exit status
out=$(mono "$exe" "$HOME/missing.png" 2>/dev/null); rc=$?
[ $rc != 0 ] && [[ $out != *Done* ]]; check missing-picture

echo "$pass passed, $fail failed"
[ $fail = 0 ]

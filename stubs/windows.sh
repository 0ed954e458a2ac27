#!/usr/bin/env bash
# Stand-in for the Windows machine that proxychange runs on. It builds the stand-ins of stubs/
# (kernel32's INI calls, and Internet Explorer and Firefox as running processes), makes what Windows,
# Firefox and the download manager would have made when it is missing (the Internet Settings and
# DownloadManager registry keys, Firefox's App Paths entry and its one *.default profile with a
# prefs.js, the Windows and Desktop folders), sets MONO_IOMAP, LD_PRELOAD, windir and PATH, and
# then runs the command it is given: stubs/windows.sh COMMAND [ARGUMENTS...]
set -euo pipefail
stubs=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$stubs/bin"
# Built only when out of date: a running stand-in whose file is replaced no longer has its name.
[ "$stubs/bin/libkernel32.so" -nt "$stubs/kernel32/profile.c" ] ||
    gcc -shared -fPIC -O2 -o "$stubs/bin/libkernel32.so" "$stubs/kernel32/profile.c"
if [ ! "$stubs/bin/firefox.exe" -nt "$stubs/browser/browser.c" ]; then
    gcc -O2 -o "$stubs/bin/iexplore.exe" "$stubs/browser/browser.c"
    cp "$stubs/bin/iexplore.exe" "$stubs/bin/firefox.exe"
fi

user="$HOME/.mono/registry/CurrentUser/software"
mkdir -p "$user/microsoft/windows/currentversion/internet settings" "$user/downloadmanager"
apppath="/etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/app paths/firefox.exe"
mkdir -p "$apppath"
printf '<values>\n<value name=""\ntype="string">%s</value>\n</values>\n' "$stubs/bin/firefox.exe" > "$apppath/values.xml"

profiles="${XDG_CONFIG_HOME:-$HOME/.config}/Mozilla/Firefox/Profiles"
if ! ls -d "$profiles"/*.default > /dev/null 2>&1; then
    mkdir -p "$profiles/stand-in.default"
    printf '// Mozilla User Preferences\n\nuser_pref("network.proxy.type", 5);\n' > "$profiles/stand-in.default/prefs.js"
fi

export windir="${windir:-$HOME/Windows}"
mkdir -p "$windir" "$HOME/Desktop"
export MONO_IOMAP=all PATH="$stubs/bin:$PATH" LD_PRELOAD="$stubs/bin/libkernel32.so${LD_PRELOAD:+:$LD_PRELOAD}"
exec "$@"

#!/bin/bash
# Starts the program on this host: builds it if needed, then runs it under Mono on a display with a
# system tray (Xvfb and trayer when no display is set) and with the stand-ins of stubs/.
# Arguments are passed on to the program (default /nosplash: the WPF splash does not run on Mono).
set -e
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/bin/Debug/net48/PrinovoWallpaper.exe"
[ -f "$exe" ] || dotnet build "$here/PrinovoWallpaper.csproj" -nologo -v q
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:77
    Xvfb $DISPLAY -screen 0 1024x768x24 >/dev/null 2>&1 &
    sleep 2
fi
pgrep -x trayer >/dev/null || { trayer --edge top --align right --widthtype request --height 24 >/dev/null 2>&1 & sleep 1; }
# HKCU\Control Panel\Desktop, which Windows always has.
mkdir -p "$HOME/.mono/registry/CurrentUser/control panel/desktop"
# The vendor's servers on 127.0.0.1:8765 (the exe's config points Source and the e-mail service there).
[ -f "$HOME/.vendor-pad.xml" ] || cp "$here/stubs/pad_file.xml" "$HOME/.vendor-pad.xml"
pgrep -f vendor_server.py >/dev/null || { python3 "$here/stubs/vendor_server.py" --pad "$HOME/.vendor-pad.xml" --inbox "$HOME/.vendor-inbox.txt" & sleep 1; }
export PATH="$here/stubs/bin:$PATH"
export MONO_HELP_VIEWER="$here/stubs/bin/xdg-open"
export MONO_IOMAP=all
[ $# -gt 0 ] || set -- /nosplash
exec mono "$exe" "$@"

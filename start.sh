#!/bin/bash
# Starts the board: MariaDB with stubs/database, the meeting-service, chat-server and Azure AD sign-in
# stand-ins on localhost, the PDF printer (CUPS with cups-pdf, the default printer), then the program
# under Mono (under Xvfb with a window manager, openbox, where there is no display) with a system tray
# (trayer) on its display and the help, mail and browser stand-ins on its PATH. Builds first if the
# program is not built. Installs nothing: .ci/run installs what this needs.
set -euo pipefail
cd "$(dirname "$0")"
root="$(pwd)"
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

bash stubs/database/start.sh
# the in-memory Outlook (stubs/Office) registered as the installed Outlook the program's sync opens
bash stubs/Office/register.sh
if [ ! -f CydeDor/bin/Debug/net48/CydeDor.exe ] || [ ! -f stubs/meeting-client/bin/Debug/net48/g2mstart.exe ] \
	|| [ ! -f "CydeDor/bin/Debug/EIOBoard Kiosk/EIOBoardKioskPC.exe" ] || [ ! -f stubs/azure-ad/bin/Debug/net48/AzureAdService.exe ]; then
	dotnet build CydeDor.sln
fi
if ! listening 8085; then
	nohup mono stubs/meeting-service/bin/Debug/net48/MeetingService.exe http://localhost:8085 cydedor-board >/tmp/meeting-service.log 2>&1 </dev/null &
fi
mono stubs/meeting-client/bin/Debug/net48/g2mstart.exe /Register >/dev/null
if ! listening 8087; then
	nohup mono stubs/azure-ad/bin/Debug/net48/AzureAdService.exe http://localhost:8087 cydedor-board sam@contoso.example 11111111-2222-3333-4444-555555555555 >/tmp/azure-ad.log 2>&1 </dev/null &
fi
if ! listening 8900; then
	nohup mono stubs/chat-server/bin/Debug/net48/ChatServer.exe 8900 >/tmp/chat-server.log 2>&1 </dev/null &
fi
bash stubs/printer/start.sh
if [ -z "${DISPLAY:-}" ]; then
	Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
	export DISPLAY=:99
	sleep 1
	# A window manager, as a desktop has, so that a clicked form becomes the active one (openbox
	# refuses to start where the display has one).
	openbox >/dev/null 2>&1 &
	sleep 1
fi
# A tray for the board's icon and menu, unless the display has one (trayer then says so and is ended).
tray_log="$(mktemp)"
trayer --edge bottom --align right --widthtype request --height 24 >"$tray_log" 2>&1 &
tray=$!
sleep 1
if grep -q "already running" "$tray_log"; then
	kill "$tray"
	wait "$tray" 2>/dev/null || true
fi
export PATH="$root/stubs/help:$root/stubs/mail:$root/stubs/azure-ad:$PATH"
export XDG_DATA_DIRS="$root/stubs/mail/share:$root/stubs/azure-ad/share:${XDG_DATA_DIRS:-/usr/local/share:/usr/share}"
cd "$root/CydeDor/bin/Debug/net48"
MONO_IOMAP=all exec mono CydeDor.exe

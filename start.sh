#!/bin/bash
# Starts the board: MariaDB with stubs/database, the meeting-service and chat-server stand-ins on
# localhost, then the program under Mono (under Xvfb where there is no display). Builds first if
# the program is not built. Installs nothing: .ci/run installs what this needs.
set -euo pipefail
cd "$(dirname "$0")"
root="$(pwd)"
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

bash stubs/database/start.sh
if [ ! -f 004_CydeDor/bin/Debug/net48/CydeDor.exe ] || [ ! -f stubs/meeting-client/bin/Debug/net48/g2mstart.exe ]; then
	dotnet build CydeDor.sln
fi
if ! listening 8085; then
	nohup mono stubs/meeting-service/bin/Debug/net48/MeetingService.exe http://localhost:8085 cydedor-board >/tmp/meeting-service.log 2>&1 </dev/null &
fi
mono stubs/meeting-client/bin/Debug/net48/g2mstart.exe /Register >/dev/null
if ! listening 8900; then
	nohup mono stubs/chat-server/bin/Debug/net48/ChatServer.exe 8900 >/tmp/chat-server.log 2>&1 </dev/null &
fi
if [ -z "${DISPLAY:-}" ]; then
	Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
	export DISPLAY=:99
fi
cd "$root/004_CydeDor/bin/Debug/net48"
MONO_IOMAP=all exec mono CydeDor.exe

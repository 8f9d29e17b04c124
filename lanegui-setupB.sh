#!/bin/bash
# usage: lanegui.sh <repo root> <configured base folder (from LaneGuiTests)> <seconds> <png>
cd $1/out/bin; B=$2
rm -f C:/Selmerix/Logs/ui-exception*
(SELMERIX_BASEDRIVE=$B MONO_IOMAP=all timeout $(( $3 + 20 )) xvfb-run -n 83 -s "-screen 0 1920x1080x24" mono Lane_GUI.exe /LaneID:1 /LaneCount:1 > /tmp/lgrun-setupB.log 2>&1 &)
sleep $3
XAUTHORITY=$(ps -eo args | grep "^Xvfb :83" | grep -o "\-auth [^ ]*" | cut -d" " -f2) DISPLAY=:83 import -window root $4
cat /tmp/lgrun-setupB.log | tail -20; cat C:/Selmerix/Logs/ui-exception* 2>/dev/null | head -30

#!/bin/bash
# Loads the RendaBex module with the ZalraRix stand-in (stubs/ZalraRix) in the GUI framework; run
# it under Xvfb: xvfb-run -a bash 019_RendaBex/example/run-example.sh (needs xdotool).
# The window with the command and tree node ZalraRix added is saved as bin/RendaBex.example.png;
# then the command is clicked, which closes the framework.
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all PYTHONPATH=stubs/ZalraRix:stubs/_PythonProxy
mono bin/Release/guiFramework.example.exe 019_RendaBex/example/zalrarix.manifest &
PID=$!
timeout 60 xdotool search --sync --onlyvisible --name '^ZalraRix$' >/dev/null || { kill $PID; exit 1; }
sleep 2
import -window root bin/RendaBex.example.png
# "Close" is the first button of the toolbar at the window's top edge.
xdotool search --onlyvisible --name '^ZalraRix$' mousemove --window %1 45 13 click 1
wait $PID

#!/usr/bin/env bash
# One-time setup of a fresh Debian machine (run as root): the native libraries MonoGame and its
# content builder need, a virtual display, and the ffmpeg tools mgcb looks for on PATH.
set -e
apt-get update
apt-get install -y xvfb xauth libsdl2-2.0-0 libopenal-dev libgl1-mesa-dri libfreeimage-dev ffmpeg fonts-dejavu-core
ln -sf /usr/bin/ffprobe /usr/local/bin/mgcb-ffprobe
ln -sf /usr/bin/ffmpeg /usr/local/bin/mgcb-ffmpeg

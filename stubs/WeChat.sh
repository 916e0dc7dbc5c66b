#!/bin/sh
# Stand-in for WeChat, the host program that is not rebuilt here: a process named WeChat that only
# waits until it is ended, so that 开始清除 has a WeChat process to close. Mono names a process
# after its executable file, so this runs a copy of sleep named WeChat.
dir=$(mktemp -d)
cp "$(command -v sleep)" "$dir/WeChat"
exec "$dir/WeChat" infinity

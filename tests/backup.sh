#!/usr/bin/env bash
# Runs the built program as a user does, Enter on standard input, and checks its flow.
# Here there is no Windows system drive, so the backup must end in "Something went wrong" and exit 1.
cd "$(dirname "$0")/.."
out=$(printf '\n\n' | TERM=dumb mono src/ds3-save-backup_v3.1/ds3-save-backup/ds3-save-backup/bin/Debug/net48/ds3-save-backup.exe 2>&1)
rc=$?
flow=$(printf '%s\n' "$out" | grep -o -e 'Backup your Darksouls 3 Save files' -e 'Press enter to begin Backup' -e 'Backing up Save Data' -e 'Something went wrong' | tr '\n' '|')
if [ "$flow" = 'Backup your Darksouls 3 Save files|Press enter to begin Backup|Backing up Save Data|Something went wrong|' ] && [ $rc -eq 1 ] && ! grep -q 'You can find the backup' <<< "$out"; then
  echo "1 passed, 0 failed"
else
  printf 'exit code %s, output:\n%s\n' "$rc" "$out"
  echo "0 passed, 1 failed"; exit 1
fi

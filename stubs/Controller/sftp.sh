#!/usr/bin/env bash
# Controller stand-in, SFTP side: Debian's openssh-server on 127.0.0.1:52326 for the controller's three SFTP users,
# configurationuser (configurations, /configuration), fwupdate (firmware images, incoming/) and diskuser (backups
# copied to the SD card /sd or the USB stick /usb, writable once the program prepares one), chrooted in <dir>/sftp,
# with the authorized keys that the stand-in program (Program.cs) writes to <dir>/keys/<user>; diskuser's, the
# project's key that fwupdate has too (012 Panel/Backup/BackupViewModel.cs), is copied here.
# Needs root. Usage: sftp.sh [dir]   (/srv/fentatia-controller by default; give the program the same dir)
set -euo pipefail
dir=${1:-/srv/fentatia-controller}
[ -x /usr/sbin/sshd ] || { apt-get update -qq && apt-get install -y -qq openssh-server >/dev/null; }
# No password: '*' (not the locked '!') lets the key log in.
for user in configurationuser fwupdate diskuser; do
  id -u $user >/dev/null 2>&1 || useradd -M -s /usr/sbin/nologin $user
  usermod -p '*' $user
done
# sshd wants the chroot and its parents owned by root and not writable by others.
mkdir -p "$dir/sftp/configuration" "$dir/sftp/incoming" "$dir/sftp/sd" "$dir/sftp/usb" "$dir/keys" /run/sshd
chmod 755 "$dir" "$dir/sftp" "$dir/sftp/sd" "$dir/sftp/usb"
chmod 777 "$dir/sftp/configuration" "$dir/sftp/incoming"
cp "$(dirname "$0")/fwupdate_id_key.pub" "$dir/keys/diskuser"
[ -f "$dir/host_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$dir/host_key"
[ -f "$dir/sshd.pid" ] && kill -0 "$(cat "$dir/sshd.pid")" 2>/dev/null || /usr/sbin/sshd -f /dev/null \
  -o ListenAddress=127.0.0.1 -o Port=52326 -o HostKey="$dir/host_key" -o PidFile="$dir/sshd.pid" -o UsePAM=no \
  -o PasswordAuthentication=no -o StrictModes=no -o AuthorizedKeysFile="$dir/keys/%u" \
  -o "AllowUsers=configurationuser fwupdate diskuser" -o ChrootDirectory="$dir/sftp" -o ForceCommand=internal-sftp \
  -o "Subsystem=sftp internal-sftp"

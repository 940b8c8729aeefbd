#!/usr/bin/env bash
# Makes a network of its own for FindIP and the device stand-in, so that no broadcast leaves this
# machine: two network namespaces joined by a veth pair, in 10.211.53.0/24, which exists only inside
# them. The program's side gets 10.211.53.1, the devices' side the IPs of devices/devices.txt.
# Starts the stand-in on the devices' side, runs the given command on the program's side with
# stubs/ first on PATH (for the cmd stand-in), and removes all it made when the command ends.
set -u
here=$(cd "$(dirname "$0")" && pwd)
app=findip-app dev=findip-dev
cleanup() {
    ip netns pids $dev 2>/dev/null | xargs -r kill 2>/dev/null
    ip netns del $app 2>/dev/null
    ip netns del $dev 2>/dev/null
}
cleanup
trap cleanup EXIT
set -e
mkdir -p "$here/devices/bin"
mcs -out:"$here/devices/bin/DeviceStandIn.exe" "$here/devices/DeviceStandIn.cs"
ip netns add $app
ip netns add $dev
ip link add findip0 netns $app type veth peer name findip1 netns $dev
ip -n $app addr add 10.211.53.1/24 dev findip0
for ip in $(awk '!/^#/ && NF { print $4 }' "$here/devices/devices.txt" | sort -u); do
    ip -n $dev addr add "$ip/24" dev findip1
done
for ns in $app $dev; do ip -n $ns link set lo up; done
ip -n $app link set findip0 up
ip -n $dev link set findip1 up
ip netns exec $dev mono "$here/devices/bin/DeviceStandIn.exe" "$here/devices/devices.txt" &
sleep 1
set +e
PATH="$here:$PATH" ip netns exec $app "$@"

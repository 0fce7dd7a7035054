#!/usr/bin/env bash
# Brings the message bus up on this machine: Debian's rabbitmq-server, the AMQP broker that db/ names
# (BusConnectionString amqp://localhost) and stubs/BusLib hands delivery on to. Does nothing when it is up.
# Used by .ci/run and by the README's commands. Runs as root; needs rabbitmq-server, no systemd.
if ! rabbitmqctl -q status >/dev/null 2>&1; then
  service rabbitmq-server start >/dev/null 2>&1 || rabbitmq-server -detached
  for i in $(seq 60); do rabbitmqctl -q status >/dev/null 2>&1 && break; sleep 1; done
fi
rabbitmqctl -q status >/dev/null 2>&1

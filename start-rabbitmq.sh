#!/usr/bin/env bash
# 在本机启动 RabbitMQ（Debian 的 rabbitmq-server），已在运行则不做处理；guest 用户只能从本机连接。
if rabbitmqctl -q status >/dev/null 2>&1; then
    exit 0
fi
rabbitmq-server -detached >/dev/null 2>&1
for i in $(seq 1 60); do
    if rabbitmqctl -q await_startup >/dev/null 2>&1; then
        echo "RabbitMQ started on 127.0.0.1:5672"
        exit 0
    fi
    sleep 1
done
echo "RabbitMQ did not start" >&2
exit 1

/*
 * Subscribes a queue to an exchange and hands each delivered message to the handler chosen by its
 * routing key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BalancePubLib.BLL;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;

namespace BalancePubLib.Common
{
    /// <summary>
    /// RabbitMQ 消息接收
    /// </summary>
    public static class RabbitReceive
    {
        /// <summary>
        /// 声明队列，把各处理的路由键绑定到交换机，收到的消息交给路由键对应的处理函数
        /// </summary>
        public static void ReceiveMessage(string queueName, string exchange, List<RabbitReceiveHandleViewModel> handlers, Action<string> infoLog, Action<string> errorLog)
        {
            IModel channel = RabbitBuilder.OpenChannel(queueName);
            // The queue is declared non-durable, non-exclusive and auto-deleted, so the broker
            // drops it once its last consumer goes away.
            channel.QueueDeclare(queueName, false, false, true, null);
            foreach (var handler in handlers)
            {
                channel.QueueBind(queueName, exchange, handler.BindRouteKey);
            }
            var consumer = new EventingBasicConsumer(channel);
            consumer.Received += (sender, args) =>
            {
                string message = Encoding.UTF8.GetString(args.Body.ToArray());
                try
                {
                    infoLog($"收到消息[{args.RoutingKey}]：{message}");
                    // Only the first handler whose BindRouteKey matches is called; a message with
                    // no matching handler is logged and acknowledged without further work.
                    var handler = handlers.FirstOrDefault(f => f.BindRouteKey == args.RoutingKey);
                    handler?.DataHandleFunc?.Invoke(message);
                }
                catch (Exception ex)
                {
                    errorLog($"处理消息[{args.RoutingKey}]异常：{ex.Message}");
                }
                // The ack is sent after handling even when the handler threw, so a failing message
                // is not redelivered.
                channel.BasicAck(args.DeliveryTag, false);
            };
            // autoAck is false, which is why each message is acknowledged by hand above.
            channel.BasicConsume(queueName, false, consumer);
            infoLog($"开始接收队列{queueName}的消息");
        }
    }
}

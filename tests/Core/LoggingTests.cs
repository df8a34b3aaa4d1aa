/*
 * Writes a unique line through each of the two loggers and reads the dated files under the Log
 * folder beside the binaries, checking that each line lands only in its own file.
 */
using System;
using System.IO;
using Allemex.Core.Logger;
using Xunit;

namespace Velritor.Tests.Core
{
    public class LoggingTests
    {
        [Fact]
        public void ClientLinesGoToTheDatedAllemexLogAndMqLinesOnlyToTheMqLog()
        {
            string client = "client-" + Guid.NewGuid().ToString("N");
            string mq = "mq-" + Guid.NewGuid().ToString("N");
            LogHelper.Info(client);
            MQLogHelper.Info(mq);

            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            // The date is appended after the full file name, as in name.log.yyyy-MM-dd.
            string date = DateTime.Now.ToString(".yyyy-MM-dd");
            string allemexLog = File.ReadAllText(Path.Combine(log, "Allemex.log" + date));
            string mqLog = File.ReadAllText(Path.Combine(log, "MQ.log" + date));
            Assert.Contains(client, allemexLog);
            Assert.DoesNotContain(mq, allemexLog);
            Assert.Contains(mq, mqLog);
            Assert.DoesNotContain(client, mqLog);
        }
    }
}

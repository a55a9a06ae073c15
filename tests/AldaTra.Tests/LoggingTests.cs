using System;
using System.Collections.Generic;
using Xunit;

namespace AldaTra.Tests
{
    public class LoggingTests : TerminalTest
    {
        [Fact]
        public void WriteLogWritesOnlyEntriesAtOrBelowTheLogLevel()
        {
            Settings.logLevel = 1;

            Logging.WriteLog(2, "a detail entry", "success");
            Logging.WriteLog(1, "an error entry", "error");

            Assert.DoesNotContain("a detail entry", ReadLog());
            Assert.Contains(" - an error entry", ReadLog());
        }

        [Fact]
        public void EachOtherWriterAppendsToItsOwnFile()
        {
            var writers = new Dictionary<string, Action<string>>
            {
                { "printLog.txt", Logging.WritePrintLog },
                { "lefseLog.txt", Logging.WriteLefseLog },
                { "localLog.txt", Logging.WriteLocalLog },
                { "displayLog.txt", Logging.WriteDisplayLog },
                { "responseLog.txt", Logging.WriteResponseLog },
            };
            foreach (var (file, write) in writers)
            {
                string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
                write(first);
                write(second);
                Assert.Contains(" - " + first + Environment.NewLine, ReadLog(file));
                Assert.EndsWith(" - " + second + Environment.NewLine, ReadLog(file));
            }
        }
    }
}

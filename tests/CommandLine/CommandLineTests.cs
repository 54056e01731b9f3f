/*
 * Runs the program's entry point in-process with a given argument array and captures both the
 * console output and the exit code that Main leaves in Environment.ExitCode. The tests check the
 * codes for help, an unknown command and invalid arguments, and how the argument parsers treat
 * quotes and repeated keys. Run swaps the console writer and restores it in a finally block, and
 * resets the exit code there too, so every test starts from code 0 with output of its own.
 */
using System;
using System.IO;
using Xunit;

namespace FENTATIA.Tests.CommandLine
{
    /// <summary>
    /// The command-line program as a user runs it: its Main, whose exit code is the UwpOperationCode.
    /// </summary>
    public class CommandLineTests
    {
        /// <summary>
        /// Invokes the assembly entry point through reflection instead of starting a process, so
        /// the result is read from Environment.ExitCode rather than from a return value.
        /// </summary>
        private static (int code, string output) Run(params string[] args)
        {
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                typeof(CompileParams).Assembly.EntryPoint.Invoke(null, new object[] { args });
                return (Environment.ExitCode, output.ToString());
            }
            finally
            {
                Console.SetOut(console);
                // ExitCode is process-wide, so without this reset one test's code would stay set
                // for the rest of the run.
                Environment.ExitCode = 0;
            }
        }

        [Fact]
        public void HelpPrintsTheUsageAndExitsWithNoOperation()
        {
            var (code, output) = Run("-help");

            Assert.Equal(1, code);
            Assert.Contains("UWP Commands list", output);
            Assert.DoesNotContain("finished with code", output);
        }

        [Fact]
        public void UnknownCommandExitsWithNoOperation()
        {
            Assert.Equal(1, Run("-deletecfg", "cfgFile='a.uwp'").code);
        }

        [Fact]
        public void ReadWithABadIpAddressExitsWithErrIpAddInvalid()
        {
            Assert.Equal(2, Run("-readcfg", "ipAdd='10.1.4.256'", "cfgFile='a.uwp'").code);
        }

        [Fact]
        public void WriteWithBadFlagsExitsWithErrSendFlagsInvalid()
        {
            Assert.Equal(3, Run("-writecfg", "ipAdd='127.0.0.1'", "cfgFile='a.uwp'", "sendFlags='skip'").code);
        }

        [Fact]
        public void ArgumentsLoseTheirQuotesAndTheLastRepeatedKeyWins()
        {
            var compile = Program.parseCompileArgs(new[] { "-compilecfg", "cfgFile='/tmp/a.uwp'", "cfgFile='/tmp/b.uwp'" });
            var write = Program.parseReadWirteArgs(new[] { "-writecfg", "ipAdd='127.0.0.1'" });

            Assert.True(compile.paramsOk);
            // The second cfgFile overrides the first, the single quotes around the value are
            // removed, and cfgSave stays empty when it is not given.
            Assert.Equal(("/tmp/b.uwp", ""), (compile.cfgFile, compile.cfgSave));
            // Both ipAdd and cfgFile are required; sendFlags defaults to "0".
            Assert.False(write.paramsOk);
            Assert.Equal(("127.0.0.1", "0"), (write.ipAdd, write.sendFlags));
        }
    }
}

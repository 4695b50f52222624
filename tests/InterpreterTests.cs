/*
 * Runs the interpreter in a child process and checks its whole standard output. Each test writes a
 * script to a temporary file with Script, passes its path either as an argument or typed on
 * standard input, and compares Run's result with the lines built by Lines. When the path is an
 * argument, the expected output begins with that path.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MeowMur_Interpreater.Tests
{
    public class InterpreterTests
    {
        // Starts the built interpreter as its users do, feeds it the given input and returns its whole
        // standard output. Its closing Console.ReadKey throws on redirected input once all output is
        // written, so the exit code is not checked.
        static string Run(string input, params string[] args)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MeowMur.dll"));
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                // Closing input gives the child end-of-file, so a read past the typed text returns
                // instead of waiting.
                process.StandardInput.Close();
                // Standard error is drained in the background so a full error pipe cannot stall
                // the child while standard output is read to its end.
                _ = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        static string Script(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        static string Lines(params string[] lines)
        {
            // Every line, the last included, ends with the platform newline, so Lines("1") is "1"
            // followed by one newline.
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        [Fact]
        public void ArgumentScriptCountsIntegerAndSetsBool()
        {
            // The script mixes \n and \r\n breaks, so both must be accepted.
            string path = Script("Mur-n-MeowShMeow-n-MeowMeowShMeow-n-GrShMeow-n-MurMurShMeow-n-MurMurShMeow-n-GrSh"
                + "\nMur-b-MurSh\nMeow-b-MeowMeowSh\r\nMeow-b-GrSh\nMeow-b-MurMurSh\nMeow-b-GrSh\n");
            Assert.Equal(Lines(path, "1", "-1", "true", "false"), Run("", path));
        }

        [Fact]
        public void TypedPathRunsScriptWithoutEcho()
        {
            string path = Script("Mur-n-MeowShMeow-n-MeowMeowShMeow-n-GrSh");
            // The path is typed on standard input, and the expected output holds no copy of it.
            Assert.Equal(Lines("1"), Run(path + "\n"));
        }

        [Fact]
        public void RedeclaringIntegerAsBoolKeepsValue()
        {
            string path = Script("Mur-p-MeowShMeow-p-MeowMeowShMeow-p-MeowMeowShMur-p-MurShMeow-p-GrSh"
                + "Mur-m-MeowShMeow-m-MurMurShMur-m-MurShMeow-m-GrSh");
            Assert.Equal(Lines(path, "true", "false"), Run("", path));
        }

        [Fact]
        public void MistakesArePassedOver()
        {
            // A fresh Guid name gives a path that does not exist, and only that path is expected
            // back.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".meow");
            Assert.Equal(Lines(missing), Run("", missing));

            string path = Script("Meow-x-GrShMur-n-MeowShMeow-n-JumpShMeow-n-MeowMeow-GrShMeow--n-GrSh"
                + "Mur-u-CatShMeow-u-MeowMeowShMeow-u-GrShMur-u-MeowShMeow-u-GrSh");
            // The malformed statements are expected to print nothing of their own.
            Assert.Equal(Lines(path, "0", "null", "0"), Run("", path));
        }
    }
}

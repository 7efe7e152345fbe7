// Stand-in for the HTTP speech services behind Talrilix.SpeechPlatform's HttpHelper / HttpPost: the console start.
// SpeechHttp.exe --port N
using System;
using System.Threading;

namespace SpeechHttp
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || args[0].TrimStart('-') != "port")
            {
                Console.Error.WriteLine("usage: SpeechHttp.exe --port N");
                return 2;
            }
            var server = new Server(int.Parse(args[1]));
            server.Start();
            var url = $"http://127.0.0.1:{server.Port}/";
            Console.WriteLine($"speech services stand-in: transcription {url}asr.php, synthesis {url}tts.php, translation {url}translate.php");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

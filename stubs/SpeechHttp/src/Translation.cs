// Stand-in for the translation service behind Talrilix.SpeechPlatform's HttpHelper.LanguageTranslate (POST form field
// `input`, plain text reply). A plain stand-in: there is no translation engine here; it answers with the
// text it was sent, as it arrived after form decoding, so the caller sees exactly what the service got.
namespace SpeechHttp
{
    public static class Translation
    {
        public static string Translate(string input)
        {
            return input;
        }
    }
}

// Stand-in for YJYJSLibrary.RecognitionResult (one sentence recognised on one channel).
namespace YJYJSLibrary
{
    public class RecognitionResult
    {
        /// <summary>Channel the sentence was heard on, 1~4.</summary>
        public int Channel { get; set; }

        /// <summary>Number of the sentence on its channel, from 1.</summary>
        public int Index { get; set; }

        public string Text { get; set; }
    }
}

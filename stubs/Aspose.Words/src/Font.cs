// Stand-in for Aspose.Words.Font and Aspose.Words.Underline (Aspose.Words is not served): run
// formatting; only the members set are written into the run's properties.
namespace Aspose.Words
{
    public enum Underline
    {
        None = 0,
        Single = 1
    }

    public class Font
    {
        internal bool NameSet, SizeSet, UnderlineSet, ScalingSet, StrikeThroughSet;
        private string _name;
        private double _size = 10;
        private Underline _underline;
        private int _scaling = 100;
        private bool _strikeThrough;

        public string Name { get => _name; set { _name = value; NameSet = true; } }

        /// <summary>Points.</summary>
        public double Size { get => _size; set { _size = value; SizeSet = true; } }

        public Underline Underline { get => _underline; set { _underline = value; UnderlineSet = true; } }

        /// <summary>Horizontal character scaling in percent.</summary>
        public int Scaling { get => _scaling; set { _scaling = value; ScalingSet = true; } }

        public bool StrikeThrough { get => _strikeThrough; set { _strikeThrough = value; StrikeThroughSet = true; } }
    }
}

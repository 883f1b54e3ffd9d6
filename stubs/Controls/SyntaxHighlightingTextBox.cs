// Stand-in for UrielGuy's SyntaxHighlightingTextBox (CodeProject,
// UrielGuy.SyntaxHighlightingTextBox): a RichTextBox that colours keywords, comments and strings
// after each change of its text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UrielGuy.SyntaxHighlightingTextBox
{
    /// <summary>
    /// What a descriptor colours: None a single word, EscapeSequence everything from its token up
    /// to its closing token, Line everything from its token to the end of the line.
    /// </summary>
    public enum DescriptorType
    {
        None,
        EscapeSequence,
        Line
    }

    /// <summary>
    /// How a word descriptor's token is recognised. In both cases a word (text between two
    /// separators) must equal the token, ignoring case.
    /// </summary>
    public enum DescriptorRecognition
    {
        None,
        WholeWords
    }

    /// <summary>
    /// A token to colour and how.
    /// </summary>
    public class HighlightDescriptor
    {
        public HighlightDescriptor(string token, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition descriptorRecognition, bool useForAutoComplete)
            : this(token, null, descriptorType, descriptorRecognition, color, font, useForAutoComplete)
        {
        }

        public HighlightDescriptor(string token, string closeToken, DescriptorType descriptorType, DescriptorRecognition descriptorRecognition, Color color, Font font, bool useForAutoComplete)
        {
            Token = token;
            CloseToken = closeToken;
            DescriptorType = descriptorType;
            DescriptorRecognition = descriptorRecognition;
            Color = color;
            Font = font;
            UseForAutoComplete = useForAutoComplete;
        }

        public string Token { get; }
        public string CloseToken { get; }
        public DescriptorType DescriptorType { get; }
        public DescriptorRecognition DescriptorRecognition { get; }
        public Color Color { get; }
        public Font Font { get; }
        public bool UseForAutoComplete { get; }
    }

    public class HighlightDescriptorCollection : List<HighlightDescriptor>
    {
    }

    /// <summary>
    /// The characters that split the text into words.
    /// </summary>
    public class SeperaratorCollection : List<char>
    {
    }

    /// <summary>
    /// A rich text box that colours its text by its descriptors.
    /// </summary>
    public class SyntaxHighlightingTextBox : RichTextBox
    {
        private bool colouring;

        public HighlightDescriptorCollection HighlightDescriptors { get; } = new HighlightDescriptorCollection();

        public SeperaratorCollection Seperators { get; } = new SeperaratorCollection();

        /// <summary>
        /// Whether the word list offered for completion is narrowed to what was typed; kept as set.
        /// </summary>
        public bool FilterAutoComplete { get; set; }

        /// <summary>
        /// How many steps undo keeps; kept as set (undo is the rich text box's own).
        /// </summary>
        public int MaxUndoRedoSteps { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (colouring)
            {
                return;
            }
            Colour();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Colours the whole text: first everything in the default colour, then the sequences
        /// and lines, then the words outside them. The caret and selection stay where they were.
        /// </summary>
        private void Colour()
        {
            colouring = true;
            int selectionStart = SelectionStart;
            int selectionLength = SelectionLength;
            try
            {
                string text = Text;
                SelectAll();
                SelectionColor = ForeColor;
                SelectionFont = Font;
                bool[] covered = new bool[text.Length];
                ColourSequences(text, covered);
                ColourWords(text, covered);
            }
            finally
            {
                Select(selectionStart, selectionLength);
                colouring = false;
            }
        }

        private void ColourSequences(string text, bool[] covered)
        {
            int index = 0;
            while (index < text.Length)
            {
                HighlightDescriptor found = null;
                int foundAt = text.Length;
                foreach (HighlightDescriptor descriptor in HighlightDescriptors)
                {
                    if (descriptor.DescriptorType == DescriptorType.None || string.IsNullOrEmpty(descriptor.Token))
                    {
                        continue;
                    }
                    int at = text.IndexOf(descriptor.Token, index, StringComparison.Ordinal);
                    if (at >= 0 && at < foundAt)
                    {
                        found = descriptor;
                        foundAt = at;
                    }
                }
                if (found == null)
                {
                    return;
                }
                int end;
                if (found.DescriptorType == DescriptorType.Line)
                {
                    end = text.IndexOf('\n', foundAt);
                    end = end < 0 ? text.Length : end;
                }
                else
                {
                    int close = string.IsNullOrEmpty(found.CloseToken) ? -1 : text.IndexOf(found.CloseToken, foundAt + found.Token.Length, StringComparison.Ordinal);
                    end = close < 0 ? text.Length : close + found.CloseToken.Length;
                }
                Paint(foundAt, end - foundAt, found);
                for (int i = foundAt; i < end; i++)
                {
                    covered[i] = true;
                }
                index = Math.Max(end, foundAt + 1);
            }
        }

        private void ColourWords(string text, bool[] covered)
        {
            Dictionary<string, HighlightDescriptor> words = new Dictionary<string, HighlightDescriptor>(StringComparer.OrdinalIgnoreCase);
            foreach (HighlightDescriptor descriptor in HighlightDescriptors)
            {
                if (descriptor.DescriptorType == DescriptorType.None && !string.IsNullOrEmpty(descriptor.Token) && !words.ContainsKey(descriptor.Token))
                {
                    words.Add(descriptor.Token, descriptor);
                }
            }
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i < text.Length && !Seperators.Contains(text[i]))
                {
                    continue;
                }
                if (i > start && !covered[start] && words.TryGetValue(text.Substring(start, i - start), out HighlightDescriptor word))
                {
                    Paint(start, i - start, word);
                }
                start = i + 1;
            }
        }

        private void Paint(int start, int length, HighlightDescriptor descriptor)
        {
            Select(start, length);
            SelectionColor = descriptor.Color;
            if (descriptor.Font != null)
            {
                SelectionFont = descriptor.Font;
            }
        }
    }
}

// Stand-in for Actipro Text: the tagger provider service and the parse error tagger a language registers.
using System;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    public class CodeDocumentTaggerProvider<T>
    {
        private readonly Type taggerType;

        public CodeDocumentTaggerProvider(Type taggerType)
        {
            if (!typeof(T).IsAssignableFrom(taggerType))
                throw new ArgumentException("Typ " + taggerType + " nie jest " + typeof(T));
            this.taggerType = taggerType;
        }
    }
}

namespace ActiproSoftware.Text.Parsing.Implementation
{
    // No parser stands behind the stand-in's languages, so there are no parse errors to tag.
    public class ParseErrorTagger
    {
    }
}

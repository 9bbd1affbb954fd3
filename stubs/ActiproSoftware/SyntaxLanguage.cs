// Stand-in for Actipro Text: syntax languages and the loader of language definition files (.langdef).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace ActiproSoftware.Text
{
    public interface ISyntaxLanguage
    {
    }
}

namespace ActiproSoftware.Text.Implementation
{
    public class SyntaxLanguage : ISyntaxLanguage
    {
        private readonly string key;
        private readonly List<object> services = new List<object>();

        public SyntaxLanguage(string key)
        {
            this.key = key;
        }

        public void RegisterService(object service)
        {
            services.Add(service);
        }
    }

    public class SyntaxLanguageDefinitionSerializer
    {
        // The definition is an XML file whose root element carries the language's Key.
        public ISyntaxLanguage LoadFromFile(string path)
        {
            XElement root = XDocument.Load(path).Root;
            string key = (string)root.Attribute("Key");
            if (string.IsNullOrEmpty(key))
                throw new InvalidDataException("Brak atrybutu Key w " + path);
            return new SyntaxLanguage(key);
        }
    }
}

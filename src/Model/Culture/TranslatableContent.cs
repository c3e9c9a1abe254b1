/*
 * The text is tagged by TranslationType, and its translations are keyed by Windows locale
 * identifier, such as 1033 for English (United States). Translations starts as an empty list.
 */
using System.Collections.Generic;

namespace Landeno.Tgl.Data.Model.Culture
{
    /// <summary>
    /// A text in the default language, with its translations.
    /// </summary>
    public class TranslatableContent
    {
        public TranslationType Type { get; set; }

        public string Content { get; set; }

        public List<Translation> Translations { get; set; } = new List<Translation>();
    }

    public enum TranslationType
    {
        Name,
        Description,
        Code
    }

    public class Translation
    {
        public int Lcid { get; set; }

        public string Content { get; set; }
    }
}

/*
 * Turns a set of translatable contents into a text list. Its first entry has Lang 0 and the
 * Content of the first matching content. After it come all translations of every content of the
 * requested type, sorted by Lcid.
 */
using System.Collections.Generic;
using System.Linq;
using Landeno.Tgl.Data.Model.Culture;

namespace Landeno.Tgl.Data.Ddls.Extensions
{
    public static class TranslationExtensions
    {
        public static List<Text> ToDdlsTextList(this ISet<TranslatableContent> ldis, TranslationType translationType = TranslationType.Name)
        {
            var list = new List<Text>();

            // First throws InvalidOperationException when no content has the requested type, so a
            // set without a matching entry cannot be mapped.
            var germanText = new Text
            {
                Lang = 0,
                Content = ldis.First(tc => tc.Type == translationType).Content
            };

            // If several contents share the type, their translations are merged and sorted
            // together. Equal Lcids are not deduplicated.
            var translations = ldis
                .Where(ldi => ldi.Type == translationType)
                .SelectMany(content => content.Translations)
                .OrderBy(t => t.Lcid)
                .Select(translation => new Text()
                {
                    Content = translation.Content,
                    Lang = translation.Lcid
                })
                .ToList();

            list.Add(germanText);
            list.AddRange(translations); return list;
        }
    }
}

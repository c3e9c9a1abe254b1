/*
 * Marketing data of an article: creation and update times, language-dependent texts, and attached
 * files, each with its role, sort number and content. Both collections start empty, so items can
 * be added right away.
 */
using System;
using System.Collections.Generic;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Culture;

namespace Landeno.Tgl.Data.Model.Marketing
{
    public class MarketingInfo
    {
        public DateTime CreatedOn { get; set; }

        public DateTime LastUpdate { get; set; }

        public ISet<TranslatableContent> LangDependentInfos { get; set; } = new HashSet<TranslatableContent>();

        public List<MarketingInfoFile> Files { get; set; } = new List<MarketingInfoFile>();
    }

    public class MarketingInfoFile : IFile
    {
        public string Name { get; set; }

        public FileType FileType { get; set; }

        public int SortNo { get; set; }

        public BinaryData BinaryData { get; set; }
    }
}

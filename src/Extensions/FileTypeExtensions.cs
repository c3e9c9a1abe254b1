/*
 * Maps each of the five known file types to the DDLS file content value with the same name. Any
 * other value throws ArgumentOutOfRangeException.
 */
using System;
using Landeno.Tgl.Data.Model.Base;

namespace Landeno.Tgl.Data.Ddls.Extensions
{
  public static class FileTypeExtensions
  {
    public static FileContent ToFileContent(this FileType fileType)
    {
      switch (fileType)
      {
        case FileType.ArticleImage:
          return FileContent.ArticleImage;
        case FileType.ArticleApplicationImage:
          return FileContent.ArticleApplicationImage;
        case FileType.ArticleMetricImage:
          return FileContent.ArticleMetricImage;
        case FileType.ArticlePdf:
          return FileContent.ArticlePdf;
        case FileType.ArticleOdls:
          return FileContent.ArticleOdls;
        default:
          // This exception is not caught during mapping, so it ends the whole export.
          throw new ArgumentOutOfRangeException(nameof(fileType));
      }
    }
  }
}

/*
 * Shared file pieces of the model: IFile names a file, FileType gives its role, and BinaryData
 * carries its raw bytes.
 */
namespace Landeno.Tgl.Data.Model.Base
{
    public interface IFile
    {
        string Name { get; set; }
    }

    public enum FileType
    {
        ArticleImage,
        ArticleApplicationImage,
        ArticleMetricImage,
        ArticlePdf,
        ArticleOdls
    }

    public class BinaryData
    {
        public byte[] Content { get; set; }
    }
}

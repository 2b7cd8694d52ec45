namespace Pdd.Model.Pdd
{
   /// <summary>
   /// Pairs an image type label with its file path.
   /// </summary>
   public class ImgModel
    {
        /// <summary>
        /// 图片类型
        /// </summary>
        public string Img_Type_Name { get; set; }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string Img_Path { get; set; }
    }
}

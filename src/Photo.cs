/*
 * A plain data holder for one slideshow image: a numeric id, a caption text, and a path that
 * PlayAnimationViewModel turns into a Uri for loading.
 */
namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// 图片类
    /// </summary>
    public class Photo
    {
        public Photo()
        {

        }

        int pkid;

        public int Pkid
        {
            get { return pkid; }
            set { pkid = value; }
        }
        string photInfo;

        public string PhotInfo
        {
            get { return photInfo; }
            set { photInfo = value; }
        }
        string photoPath;

        public string PhotoPath
        {
            get { return photoPath; }
            set { photoPath = value; }
        }


    }
}

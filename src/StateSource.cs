/*
 * Bundles what the slideshow needs: a list of Photo items, the two visual-state names, the element
 * whose state is switched, its VisualStateGroup, and the Image slots, with TextBlock slots as an
 * option. The four constructors differ only in where the photos come from: DataTable rows, image
 * files in a folder, a ready List<Photo>, or AnimationFrame items. A ToList overload turns each
 * kind of input into Photo objects. Only the AnimationFrame constructor fills the TextBlock array;
 * the others leave it null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using System.Windows;
using Kingdee.K3.Setup.Fx;

namespace Kingdee.K3.Setup.UI
{
    class StateSource:IDisposable
    {
        string[] states;
        Image[] resouceImages;
        TextBlock[] resouceTextBlocks;
        /// <summary>
        /// 数据源
        /// </summary>
        IList<Photo> dataSource = null;
        FrameworkElement controlElement = null;
        VisualStateGroup vsGroup = null;

        public StateSource(DataTable data,
            string orgStateName, string endStateName,
            FrameworkElement control, VisualStateGroup vsgroup, Image[] images)
        {
            // States[0] goes with image slot 0 and States[1] with slot 1, because
            // PlayAnimationViewModel indexes this array by the slot it shows.
            states = new string[] { orgStateName, endStateName };
            dataSource = ToList(data);
            controlElement = control;
            vsGroup = vsgroup;
            resouceImages = images;
        } 
      
        public StateSource(string dataPath, string orgStateName,
          string endStateName,
          FrameworkElement control, VisualStateGroup vsgroup, Image[] images)
        {
            // 默认状态---不该表（上一个状态，下一个状态）
            states = new string[] { orgStateName, endStateName };
            controlElement = control;
            vsGroup = vsgroup;
            resouceImages = images;

            dataSource = ToList(dataPath);
        }

        public StateSource(List<Photo> data,
          string orgStateName, string endStateName,
              FrameworkElement control,VisualStateGroup vsgroup,Image[] images)
        {
            states = new string[] { orgStateName, endStateName };
            // The caller's list is stored by reference, so later changes to it are seen by the
            // slideshow.
            dataSource = data;
            controlElement = control;
            vsGroup = vsgroup;
            resouceImages = images;
        }

        public StateSource(IList<AnimationFrame> data,
        string orgStateName, string endStateName,
            FrameworkElement control, VisualStateGroup vsgroup, Image[] images,
            TextBlock[] texts)
        {

            states = new string[] { orgStateName, endStateName };
            dataSource = ToList(data);

            controlElement = control;
            vsGroup = vsgroup;
            resouceImages = images;
            resouceTextBlocks = texts;
        }

        #region Method --internel

        /// <summary> DataTable转换为Photo
        /// 
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <returns></returns>
        IList<Photo> ToList(DataTable dt)
        {
            IList<Photo> pLst = new List<Photo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Photo p = new Photo();
                p.Pkid = i + 1;
                // Column 0 is not read: column 1 becomes the caption, column 2 becomes the path,
                // and Pkid is the 1-based row number.
                p.PhotInfo = dt.Rows[i][1].ToString();
                p.PhotoPath = dt.Rows[i][2].ToString();
                pLst.Add(p);
            }
            return pLst;
        }

        IList<Photo> ToList(IList<AnimationFrame> dt)
        {
            IList<Photo> pLst = new List<Photo>();
            for (int i = 0; i < dt.Count; i++)
            {
                Photo p = new Photo();
                p.Pkid = i + 1;
                // Description becomes the caption and ImageSource becomes the path, with Pkid
                // numbering the items from 1.
                p.PhotInfo = dt[i].Description;
                p.PhotoPath = dt[i].ImageSource;
                pLst.Add(p);
            }

            return pLst;
        }

        IList<Photo> ToList(string PhotoFlold)
        {
            IList<Photo> pLst = new List<Photo>();

            // Searches only the folder itself, not its subfolders, once for each extension.
            string[] jpgs = System.IO.Directory.GetFiles(PhotoFlold, "*.jpg");
            string[] pngs = System.IO.Directory.GetFiles(PhotoFlold, "*.png");
            string[] gifs = System.IO.Directory.GetFiles(PhotoFlold, "*.gif");
            string[] bmps = System.IO.Directory.GetFiles(PhotoFlold, "*.bmp");

            // The order is all jpg files, then png, then gif, then bmp, and each group keeps the
            // order in which GetFiles returned it.
            string[] total = ArraysToSingArray(jpgs, pngs, gifs, bmps);
            for (int i = 0; i < total.Length; i++)
            {
                Photo p = new Photo();
                // The caption is the file name without its extension, so sunset.png gives
                // "sunset".
                p.PhotInfo = System.IO.Path.GetFileNameWithoutExtension(total[i]);
                p.PhotoPath = total[i];
                p.Pkid = i + 1;
                pLst.Add(p);
            }
            return pLst;
        }

        private string[] ArraysToSingArray(string[] array1, string[] array2, string[] array3, string[] array4)
        {
            // Sized to the sum of the four lengths, and each array is copied at the running
            // offset; for example, lengths 2, 1, 0 and 3 give offsets 0, 2, 3 and 3 and a total of
            // 6 elements.
            Array array = Array.CreateInstance(typeof(string), array1.Length + array2.Length + array3.Length + array4.Length);
            //复制数组
            array1.CopyTo(array, 0);
            array2.CopyTo(array, array1.Length);
            array3.CopyTo(array, array1.Length + array2.Length);
            array4.CopyTo(array, array1.Length + array2.Length + array3.Length);
            // The cast succeeds because CreateInstance with typeof(string) builds a string[].
            return (string[])array;
        }
        #endregion

        #region property

        public IList<Photo> DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }



        public Image[] ResouceImages
        {
            get { return resouceImages; }
            set { resouceImages = value; }
        }

        public TextBlock[] ResouceTextBlock
        {
            get { return resouceTextBlocks; }
            set { resouceTextBlocks = value; }
        }

        /// <summary>
        ///  状态 数组
        /// </summary>
        public string[] States
        {
            get { return states; }
            set { states = value; }
        }

        /// <summary>
        ///  水平栏位
        /// </summary>
        public FrameworkElement ControlElement
        {
            // There is no setter, so the element and the group are fixed by the constructor.
            get { return controlElement; }
        }

        /// <summary>
        /// Vs栏位
        /// </summary>
        public VisualStateGroup VsGroup
        {
            get { return vsGroup; }
        }

        #endregion


        public void Dispose()
        {
            // Only drops references; after this, DataSource and ResouceImages are null, so the
            // view model built on this source must not show any more photos.
            controlElement = null;
            dataSource = null;
            vsGroup = null;
            resouceImages = null;
        }
    }
}

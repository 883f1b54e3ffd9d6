/*
 * Holds the items of one ribbon drop-down together with one color per item, matched by index, and
 * draws the items as radio buttons. Setting WhoIsChecked regenerates every item's image, checked
 * where the tag equals the value and unchecked otherwise, and keeps the checked image for
 * SelectedImage. The colors list must hold an entry for each item in the same order, as
 * EBRibbon.Fill adds them.
 */
using System;
using System.Collections;
using System.Drawing;

using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;
using HelperLibrary;

namespace EIOBoard_Outlook_Addin_Ext
{
    public class RadioRibbonItemsCollection
    {
        public ArrayList<RibbonDropDownItem> RadionRibbonItems;
        public ArrayList<Color> RadionRibbonItemsColors;
        int i;
        
        private int whoIsChecked;
        private Image selectedImage;

        public RadioRibbonItemsCollection()
        {
            this.RadionRibbonItems = new ArrayList<RibbonDropDownItem>();
            RadionRibbonItemsColors = new ArrayList<Color>();
        }

        /// <summary>
        /// Sets no colors list, so RadionRibbonItemsColors stays null until it is assigned.
        /// </summary>
        public RadioRibbonItemsCollection(ArrayList<RibbonDropDownItem> RadionRibbonItems)
        {
            this.RadionRibbonItems = RadionRibbonItems;
        }

        /// <summary>
        /// Acts only when the value changes: setting the current value, which is 0 before any
        /// other, repaints nothing and leaves SelectedImage as it was. If no tag matches,
        /// SelectedImage becomes null. Items with equal tags are all drawn checked, and the last of
        /// them supplies SelectedImage.
        /// </summary>
        public int WhoIsChecked
        {
            get { return whoIsChecked; }
            set {
                if (whoIsChecked != value)
                {
                    whoIsChecked = value;
                    
                    i = 0;
                    selectedImage = null;
                    foreach (RibbonDropDownItem item in RadionRibbonItems)
                    {
                        Image im;
                        if (Convert.ToInt32(item.Tag) == whoIsChecked)
                        {
                            im = CydeDor.DataAccess.DAStatus.GenerateImage(this.RadionRibbonItemsColors[i], true);
                            this.selectedImage = im;
                        }
                        else
                            im = CydeDor.DataAccess.DAStatus.GenerateImage(this.RadionRibbonItemsColors[i], false);
                        
                        item.Image = im;
                        i++;
                    }
                }
            }
        }

        public Image SelectedImage
        {
            get { return selectedImage; }
        }
    }
}

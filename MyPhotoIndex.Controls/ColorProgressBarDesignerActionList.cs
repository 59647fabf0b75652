/*
 * Supplies the designer's smart-tag panel for ColorProgressBar. Each property reads or writes the
 * same-named property on the component being designed, and GetSortedActionItems lists them under
 * an Appearance header. The item list refers to these properties by name, so renaming a property
 * means renaming it in its item too.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;

namespace MyPhotoIndex.Controls
{
    public class ColorProgressBarDesignerActionList : DesignerActionList
    {
        /// <summary>
	    /// Initialize a new instance of the helper class.
	    /// </summary>
	    /// <param name="comp">
	    /// Control instance that is hosting the actionlist.
	    ///	</param>
	    public ColorProgressBarDesignerActionList(IComponent comp) : base(comp)
	    { 
	    }
        
	    /// <summary>
	    /// Every accessor casts Component to ColorProgressBar, so on any other component the cast
	    /// throws InvalidCastException.
	    /// </summary>
	    public bool Gradient
	    {
		    get
		    {
			    ColorProgressBar b = (ColorProgressBar)Component;
			    return b.Gradient;
		    }
		    set
		    {
			    ColorProgressBar b = (ColorProgressBar)Component;
			    b.Gradient = value;
		    }
	    }

        public bool Flat
        {
            get
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                return b.Flat;
            }
            set
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                b.Flat = value;
            }
        }

        public int BorderWidth
        {
            get
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                return b.BorderWidth;
            }
            set
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                b.BorderWidth = value;
            }
        }

        public Color BackgroundGradientColor
        {
            get
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                return b.BackgroundGradientColor;
            }
            set
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                b.BackgroundGradientColor = value;
            }
        }

        public Color FullColor
        {
            get
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                return b.FullColor;
            }
            set
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                b.FullColor = value;
            }
        }

        public Color FullGradientColor
        {
            get
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                return b.FullGradientColor;
            }
            set
            {
                ColorProgressBar b = (ColorProgressBar)Component;
                b.FullGradientColor = value;
            }
        }

        /// <summary>
        /// Builds a new collection on each call. Items in the 'Appearance' category fall under the
        /// header added first; the text item sits alone in a 'Data' category that has no header.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();
            items.Add(new DesignerActionHeaderItem("Appearance", "Appearance"));
            items.Add(new DesignerActionTextItem("This item does some whiz-bang fancy data related task.", "Data"));
            // The first argument names a property of this action list, which the panel binds to by
            // reflection; the second is the label shown.
            items.Add(new DesignerActionPropertyItem("Gradient", "Gradient", "Appearance"));
            items.Add(new DesignerActionPropertyItem("Flat", "Flat", "Appearance"));
            items.Add(new DesignerActionPropertyItem("BorderWidth", "Border Width", "Appearance"));
            items.Add(new DesignerActionPropertyItem("BackgroundGradientColor", "Background Gradient Color", "Appearance"));
            items.Add(new DesignerActionPropertyItem("FullGradientColor", "Full Gradient Color", "Appearance"));
            items.Add(new DesignerActionPropertyItem("FullColor", "Full Color", "Appearance"));
            return items;
        }
    }
}

/*
 * Event arguments carrying the id of the image whose data changed; the id can still be set after
 * construction.
 */
using System;

namespace MyPhotoIndex.Interfaces.Imaging
{
	public class ImageDataChangedArgs: EventArgs 
	{
		private int m_id; 
		public ImageDataChangedArgs(int id)
		{
			m_id = id;
		}

		public int Id
		{
			get{return m_id;}
			set {m_id = value;}
		}

	}
}

/*
 * Named group of IContact entries with its own description, image and Save method.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MyPhotoIndex.Interfaces
{
	public interface IContactsGroup
	{
		string Name { get; set;}
		string Description { get; set;}
		Image Image { get; set;}
		List<IContact> Contacts { get; set;}
		void Save();
	}
}

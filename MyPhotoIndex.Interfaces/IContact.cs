/*
 * Address-book contact with name, email address, picture and a Save method.
 */
using System.Drawing;

namespace MyPhotoIndex.Interfaces
{
	public interface IContact
	{
		string FirstName { get; set;}
		string LastName { get; set;}
		string EmailAddress { get; set;}
		Image Image { get; set;}
		void Save();
	}
}

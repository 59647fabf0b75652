/*
 * Contract for encrypted image formats: keep a list of keys, test a key against a file, and
 * encrypt or decrypt IImageData.
 */
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Interfaces.ImageFormatProviders
{
	public interface IEncryptedFormatProvider
	{
		bool ValidateKey(string fileName, string key);
		void AddKey(string key);
		void ClearKeys();
		bool IsCached(string fileName);
		void Encrypt(IImageData imageData, string key);
		void Decrypt(IImageData imageData);
	}
}

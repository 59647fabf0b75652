/*
 * Mutable progress state for a long task: Value out of Maximum, description and message text, plus
 * Running and IsInfinite flags.
 */
namespace MyPhotoIndex.Interfaces
{
    public interface IProcessProgress
	{
        int ProcessId { get; set; }
        int Maximum { get; set;}
        int Value { get; set; }
        string ProcessDescription { get; set; }
		bool Running {get; set;}
        bool IsInfinite { get; set; }
        string ProcessMessage { get; set; }
	}
}

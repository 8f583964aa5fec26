/*
 * Declares an extension with two lifecycle hooks, Initialize and Terminate.
 */
namespace Pelretec.Extension
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}

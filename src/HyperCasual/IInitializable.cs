/*
 * Setup contract: Init performs setup, and IsInitialized reports whether it has run.
 */
namespace HyperCasual
{
    public interface IInitializable
    {
        void Init();

        bool IsInitialized { get; }
    }
}

// Replacement for TypeSafe (Stompy Robot): the interface of one entry in the generated SRResources tables.
namespace TypeSafe
{
    public interface IResource
    {
        string Name { get; }

        string Path { get; }

        void Unload();
    }
}

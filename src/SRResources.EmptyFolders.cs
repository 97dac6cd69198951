public sealed partial class SRResources
{
    /// <summary>
    /// A resource folder with no contents: its list wraps an empty array, so GetContentsRecursive
    /// returns a list with a count of zero.
    /// </summary>
    public sealed class IAPItemImgs
    {
        /// <summary>
        /// The private constructor prevents instances, so only the static members are used.
        /// </summary>
        private IAPItemImgs()
        {
        }

        /// <summary>
        /// ReadOnlyCollection stops callers from changing the shared list; Add throws
        /// NotSupportedException.
        /// </summary>
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
        });

        /// <summary>
        /// Every call returns the same list instance.
        /// </summary>
        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
        {
            return __ts_internal_resources;
        }
    }

    /// <summary>
    /// Built the same way as IAPItemImgs, and also empty.
    /// </summary>
    public sealed class CutsceneMovies
    {
        private CutsceneMovies()
        {
        }

        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
        });

        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
        {
            return __ts_internal_resources;
        }
    }

    /// <summary>
    /// Built the same way as IAPItemImgs, and also empty.
    /// </summary>
    public sealed class ItemImgs
    {
        private ItemImgs()
        {
        }

        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
        });

        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
        {
            return __ts_internal_resources;
        }
    }
}

// Stands in for PCLStorage (package PCLStorage): IFolder and IFile are used only as types.
namespace PCLStorage
{
    public interface IFolder
    {
    }

    public interface IFile
    {
    }
}

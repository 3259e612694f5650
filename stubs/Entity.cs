// Stand-in for the host screen runtime's entity interfaces; the real host is not available here.
namespace Plf.Ramco.WebCallout.Interface.Entity
{
    public interface IScreenObjectLauncher
    {
    }

    public interface IDataBroker
    {
    }
}

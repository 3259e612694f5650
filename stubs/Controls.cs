// Stand-in for the host screen runtime's control interface; the real host is not available here.
namespace Ramco.VW.RT.Web.Controls
{
    public interface IControl
    {
    }
}

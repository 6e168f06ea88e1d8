namespace Galtarix.Eclipse.Toolkit.Controllers
{
    /// <summary>
    /// Controller of a group of items shown together (a ribbon group, a group box). It holds the
    /// group's own state (enabled, capable, visible name, tooltip…) as every controller does.
    /// </summary>
    public class GroupController : Controller
    {
    }
}

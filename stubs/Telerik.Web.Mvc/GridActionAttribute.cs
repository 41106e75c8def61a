// Stand-in for the grid library's GridActionAttribute: sends the GridModel that an action
// hands to its view as JSON, which is what the grid on the page reads.
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    public class GridActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var view = filterContext.Result as ViewResultBase;

            if (view != null && view.ViewData.Model is GridModel)
            {
                filterContext.Result = new JsonResult
                {
                    Data = view.ViewData.Model,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
    }
}

/*
 * Builds a fake web request whose in-process session holds a SessionManager, then takes one
 * IlboScreenHandler through the hook sequence of a screen. The sequence runs construction and view
 * set-up, data-item reads and writes, and the screen-data update. It then runs the task with its
 * three pre-process stages and service hooks, screen and task data collection, the display URL,
 * context values and finally an error message. Each phase places the direct IILBO or IContext call
 * between its _Start and _End call-out hooks, and the answers are printed in call order. One
 * Hashtable and the same link, item, screen node, URL and result variables are passed by ref
 * through every hook, so if a hook replaced one, every later call would receive the replacement.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Ilbo.Handlers;
using Plf.Ramco.WebCallout.Interface;
using Plf.Ramco.WebCallout.Interface.Entity;
using Ramco.VW.RT.Web.Core;

namespace Ilbo.Example
{
    /// <summary>
    /// Does the host's part for one screen request: puts a session manager into the request's session,
    /// creates the handler and calls it through its three interfaces, printing each answer.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // Kept as the concrete type so its Message list can be read at the end; the same
            // instance goes into the session and, as ISessionManager, into the hooks.
            SessionManager sessionManager = new SessionManager();
            SessionStateItemCollection items = new SessionStateItemCollection();
            // The tests store the manager under this same key when they expect FillMessageObject
            // to find it through the session.
            items["SessionManager"] = sessionManager;
            // HttpContext.Current is set first because the next call attaches the session to that
            // context object; it stays set for the rest of Main, so every later call that reads
            // HttpContext.Current sees this request.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/screen", ""),
                                                  new HttpResponse(new StringWriter()));
            // In-process session with id session1, a 20-minute timeout, marked new and writable;
            // the items collection is what carries the manager.
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("session1",
                items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));

            IlboScreenHandler handler = new IlboScreenHandler();
            // One object viewed through three interfaces; the assignments copy the reference, so
            // the equality printed after the view hooks compares identity.
            IILBO ilbo = handler;
            IContext context = handler;
            IIlboCallOut callOut = handler;
            // One Hashtable variable is shared by ref with every hook, so a hook could replace it
            // for all later calls.
            Hashtable ht = new Hashtable();
            ISessionManager manager = sessionManager;
            // Taken from the manager up front so the PerformTask hooks can be given it by ref.
            IMessage message = manager.GetMessageObject();
            // No launcher or data broker exists in this run, so the PerformTask hooks receive null
            // for both.
            IScreenObjectLauncher launcher = null;
            IDataBroker broker = null;

            Console.WriteLine("Constructor_Start -> " + callOut.Constructor_Start(ref ht));
            callOut.InitializeControls_Start(ref ht);
            callOut.InitializeControls_End(ref ht);
            Console.WriteLine("InitializeControls_Start, _End -> returned");
            Console.WriteLine("Constructor_After_InitializeControls -> " + callOut.Constructor_After_InitializeControls(ref ht));
            callOut.AddViewInfo_Start(ref ht);
            // The manager and context are passed by ref; the reference comparisons printed next
            // show True only if both view hooks left them as given.
            callOut.AddViewInfo_After_Context(ref ht, ref manager, ref context);
            callOut.AddViewInfo_End(ref ht, ref manager, ref context);
            Console.WriteLine("AddViewInfo_Start, _After_Context, _End -> same session manager: "
                              + (manager == sessionManager) + ", same context: " + (context == handler));
            Console.WriteLine("Constructor_After_AddViewInfo -> " + callOut.Constructor_After_AddViewInfo(ref ht));
            Console.WriteLine("Constructor_End -> " + callOut.Constructor_End(ref ht));

            // Locals because the hooks take them by ref; the same variables then feed the direct
            // IILBO calls, so any change a hook made carries over to those calls.
            string link = "main";
            string item = "customer";
            long instance = 1;
            string value = "ACME Ltd";
            Console.WriteLine("GetDataItemInstances_Start -> " + callOut.GetDataItemInstances_Start(ref link, ref item, ref ht));
            Console.WriteLine("GetDataItemInstances -> " + ilbo.GetDataItemInstances(link, item));
            // Concatenation evaluates left to right, so the hook runs before link, item and
            // instance are read, and the printed values are the ones left after the hook.
            Console.WriteLine("GetDataItem_Start -> \"" + callOut.GetDataItem_Start(ref link, ref item, ref instance, ref ht)
                              + "\" (link " + link + ", item " + item + ", instance " + instance + ")");
            Console.WriteLine("GetDataItem -> \"" + ilbo.GetDataItem(link, item, instance) + "\"");
            callOut.SetDataItem_Start(ref link, ref item, ref instance, ref value, ref ht);
            Console.WriteLine("SetDataItem_Start -> sValue \"" + value + "\"");
            ilbo.SetDataItem(link, item, instance, value);
            Console.WriteLine("SetDataItem -> returned");

            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<screen tab=\"main\"><item name=\"customer\">ACME Ltd</item></screen>");
            // screen is a variable passed by ref, so after the hooks it may refer to another node;
            // each print shows whatever node it refers to at that point.
            XmlNode screen = doc.DocumentElement;
            string tab = "main";
            // Update order: _Start, then the hook inside the tab-name selection, then the direct
            // update, then _End.
            callOut.UpdateScreenData_Start(ref tab, ref screen, ref ht);
            callOut.UpdateScreenData_Inside_SelectCase_TabName(ref tab, ref screen, ref ht);
            ilbo.UpdateScreenData(tab, screen);
            callOut.UpdateScreenData_End(ref tab, ref screen, ref ht);
            Console.WriteLine("UpdateScreenData -> " + screen.OuterXml);

            // No initial value; each PerformTask call assigns url through out before the same
            // expression reads it.
            string url;
            string service = "customer_save";
            // Starts true and is passed by ref to the after-service and end hooks; it is printed
            // after the first of them so any change shows.
            bool serviceResult = true;
            // Left-to-right evaluation of the concatenation fixes the call order as
            // PreProcess1_Start, PreProcess1 and PreProcess1_End.
            Console.WriteLine("PreProcess1_Start, PreProcess1, _End -> " + callOut.PreProcess1_Start(ref ht) + ", "
                              + ilbo.PreProcess1() + ", " + callOut.PreProcess1_End(ref ht));
            Console.WriteLine("PerformTask_Start -> " + callOut.PerformTask_Start("btnSave", "click", "", out url, ref ht)
                              + ", sTargetURL \"" + url + "\"");
            Console.WriteLine("PerformTask_After_Context -> " + callOut.PerformTask_After_Context("btnSave", "click", "",
                              out url, ref ht, ref context, ref manager, ref message, ref launcher, ref broker)
                              + ", sTargetURL \"" + url + "\"");
            // Same ordering through concatenation: _Start, the direct stage, _After_ExecuteService
            // and _End; stages two and three sit on either side of the service hooks.
            Console.WriteLine("PreProcess2_Start, PreProcess2, _After_ExecuteService, _End -> " + callOut.PreProcess2_Start(ref ht)
                              + ", " + ilbo.PreProcess2() + ", " + callOut.PreProcess2_After_ExecuteService(ref ht) + ", "
                              + callOut.PreProcess2_End(ref ht));
            Console.WriteLine("PerformTask_Before_ExecuteService -> " + callOut.PerformTask_Before_ExecuteService("btnSave",
                              "click", "", out url, ref ht, ref context, ref manager, ref message, ref launcher, ref broker));
            // Both service hooks run before sServiceName is read, so the printed name is the one
            // left after _End.
            Console.WriteLine("ExecuteService_Start, _End -> " + callOut.ExecuteService_Start(ref service) + ", "
                              + callOut.ExecuteService_End(ref service) + ", sServiceName \"" + service + "\"");
            Console.WriteLine("PerformTask_After_ExecuteService -> " + callOut.PerformTask_After_ExecuteService("btnSave",
                              "click", "", out url, ref ht, ref context, ref manager, ref message, ref launcher, ref broker,
                              ref serviceResult) + ", bServiceResult " + serviceResult);
            Console.WriteLine("PreProcess3_Start, PreProcess3, _After_ExecuteService, _End -> " + callOut.PreProcess3_Start(ref ht)
                              + ", " + ilbo.PreProcess3() + ", " + callOut.PreProcess3_After_ExecuteService(ref ht) + ", "
                              + callOut.PreProcess3_End(ref ht));
            // The direct task runs after every other task hook but before PerformTask_End, and
            // reuses url.
            Console.WriteLine("PerformTask -> " + ilbo.PerformTask("btnSave", "click", "", out url) + ", sTargetURL \"" + url + "\"");
            Console.WriteLine("PerformTask_End -> " + callOut.PerformTask_End("btnSave", "click", "", out url, ref ht,
                              ref context, ref manager, ref message, ref launcher, ref broker, ref serviceResult)
                              + ", sTargetURL \"" + url + "\"");

            string task = "save";
            // screen is still the node from the update step, so the printed XML reflects the
            // update calls as well as these.
            callOut.GetScreenData_Start(ref tab, ref screen, ref ht);
            ilbo.GetScreenData(tab, screen);
            callOut.GetScreenData_End(ref tab, ref screen, ref ht);
            Console.WriteLine("GetScreenData -> " + screen.OuterXml);
            callOut.GetTaskData_Start(ref tab, ref task, ref screen);
            ilbo.GetTaskData(tab, task, screen);
            callOut.GetTaskData_End(ref tab, ref task, ref screen);
            Console.WriteLine("GetTaskData -> " + screen.OuterXml);
            // Evaluated left to right as _Start, then the direct call, then _End.
            Console.WriteLine("GetDisplayURL -> \"" + callOut.GetDisplayURL_Start(ref tab) + "\", \"" + ilbo.GetDisplayURL(tab)
                              + "\", \"" + callOut.GetDisplayURL_End(ref tab) + "\"");

            string name = "LoginUser";
            object contextValue = "admin";
            // The ?? makes a null answer print as the word null, because concatenating null would
            // print nothing and look the same as "".
            Console.WriteLine("GetContextValue_Start -> " + (callOut.GetContextValue_Start(ref name, ref ht) ?? "null"));
            Console.WriteLine("GetContextValue -> " + context.GetContextValue(name));
            // contextValue is an object passed by ref, so the value printed after _End is whatever
            // the hooks left in it.
            callOut.SetContextValue_Start(ref name, ref contextValue, ref ht);
            context.SetContextValue(name, contextValue);
            callOut.SetContextValue_End(ref name, ref contextValue, ref ht);
            Console.WriteLine("SetContextValue -> sContextValue \"" + contextValue + "\"");

            // The tests expect these arguments to reach AddMessage as number ILBO0009, message
            // text, method label, empty detail and severity "5", on the Message of the
            // SessionManager in the current session.
            handler.FillMessageObject("Example : Main()", "ILBO0009", "sample failure");
            // Each entry holds the five AddMessage values in parameter order: number, message,
            // method, detail, severity.
            foreach (string[] recorded in sessionManager.Message.Messages)
            {
                Console.WriteLine("message: " + string.Join(" | ", recorded));
            }
        }
    }
}

/*
 * Uses xUnit to check that IlboScreenHandler answers every direct IILBO and IContext call and
 * every call-out hook with a neutral value and leaves each ref argument as it was given. Identity
 * is tested with Assert.Same against references saved before the calls, so a hook that swapped in
 * an equal copy would still fail. One handler instance is used as the concrete class for direct
 * calls and FillMessageObject, and another only through IIlboCallOut. The last two tests set and
 * clear the static HttpContext.Current. One uses a session that holds a SessionManager, to check
 * that FillMessageObject writes a single message there. The other checks that the call does not
 * throw when there is no request.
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
using Xunit;

namespace Ilbo.Handlers.Tests
{
    /// <summary>
    /// xUnit creates a new instance of the class for each test, so the handlers and ht start fresh
    /// every time; by default it also runs the tests of one class one after another, so the tests
    /// that set HttpContext.Current do not overlap.
    /// </summary>
    public class HandlerTests
    {
        private readonly IlboScreenHandler handler = new IlboScreenHandler();
        private readonly IIlboCallOut callOut = new IlboScreenHandler();
        private Hashtable ht = new Hashtable();

        /// <summary>
        /// A new document on every call, so a node changed by one test cannot affect another; the
        /// item child gives the XML-unchanged checks some content that could be lost.
        /// </summary>
        private static XmlNode Screen()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<screen tab=\"main\"><item name=\"a\">1</item></screen>");
            return doc.DocumentElement;
        }

        [Fact]
        public void DirectScreenCallsAnswerNeutralValues()
        {
            IILBO ilbo = handler;
            XmlNode node = Screen();
            // Captured before the three screen-data calls so the comparison at the end shows that
            // none of them changed the node.
            string xml = node.OuterXml;
            string url;
            Assert.Null(ilbo.GetControl("btn"));
            // An empty string is expected here, not null.
            Assert.Equal("", ilbo.GetDataItem("link", "item", 1));
            ilbo.SetDataItem("link", "item", 1, "v");
            // One instance is expected, not zero, for this link and item.
            Assert.Equal(1, ilbo.GetDataItemInstances("link", "item"));
            Assert.Null(ilbo.GetVariable("var"));
            // The task is expected to succeed and to set the out URL to the empty string.
            Assert.True(ilbo.PerformTask("btn", "click", "", out url));
            Assert.Equal("", url);
            // && stops at the first false, so a stage that answers false fails the assertion
            // without the later stages being called.
            Assert.True(ilbo.PreProcess1() && ilbo.PreProcess2() && ilbo.PreProcess3());
            ilbo.ResetControls();
            ilbo.UpdateScreenData("main", node);
            ilbo.GetScreenData("main", node);
            ilbo.GetTaskData("main", "task", node);
            Assert.Equal(xml, node.OuterXml);
            Assert.Equal("", ilbo.GetDisplayURL("main"));
        }

        [Fact]
        public void ContextValuesAreTrueForAnyName()
        {
            IContext context = handler;
            // GetContextValue is expected to answer the boxed bool true; the cast types both
            // arguments as object.
            Assert.Equal((object)true, context.GetContextValue("user"));
            // Only the absence of an exception is checked; the test does not expect a later read
            // to return "x".
            context.SetContextValue("user", "x");
        }

        [Fact]
        public void ConstructionAndSetUpLeaveArgumentsUntouched()
        {
            // References saved before the calls; the Same checks at the end catch any hook that
            // reassigned its ref argument, even to an equal value.
            Hashtable original = ht;
            ISessionManager manager = new SessionManager();
            ISessionManager managerIn = manager;
            IContext context = handler;
            IContext contextIn = context;
            // Passed to every _ErrHdlr hook as the pending exception; the hook must leave the same
            // object in the variable.
            Exception ex = new Exception("pending");
            Exception exIn = ex;
            // Each construction hook is expected to return true.
            Assert.True(callOut.Constructor_Start(ref ht));
            Assert.True(callOut.Constructor_After_AddViewInfo(ref ht));
            Assert.True(callOut.Constructor_After_InitializeControls(ref ht));
            Assert.True(callOut.Constructor_End(ref ht));
            callOut.InitializeControls_Start(ref ht);
            callOut.InitializeControls_End(ref ht);
            callOut.InitializeControls_ErrHdlr(ref ht, ref ex);
            callOut.ResetControls_Start(ref ht);
            callOut.ResetControls_End(ref ht);
            callOut.ResetControls_ErrHdlr(ref ht, ref ex);
            callOut.AddViewInfo_Start(ref ht);
            callOut.AddViewInfo_After_Context(ref ht, ref manager, ref context);
            callOut.AddViewInfo_End(ref ht, ref manager, ref context);
            callOut.AddViewInfo_ErrHdlr(ref ht, ref manager, ref context, ref ex);
            Assert.Same(original, ht);
            Assert.Same(managerIn, manager);
            Assert.Same(contextIn, context);
            Assert.Same(exIn, ex);
        }

        [Fact]
        public void ControlDataItemAndVariableHooksPassThrough()
        {
            string control = "btn";
            string link = "link";
            string item = "item";
            long instance = 3;
            string value = "typed";
            Exception ex = new Exception("pending");
            // Control, data-item and instance hooks are expected to give null, "" and 1, the same
            // as the direct calls.
            Assert.Null(callOut.GetControl_Start(ref ht, ref control));
            Assert.Null(callOut.GetControl_End(ref ht, ref control));
            Assert.Null(callOut.GetControl_ErrHdlr(ref ht, ref control, ref ex));
            Assert.Equal("", callOut.GetDataItem_Start(ref link, ref item, ref instance, ref ht));
            Assert.Equal("", callOut.GetDataItem_End(ref link, ref item, ref instance, ref ht));
            Assert.Equal("", callOut.GetDataItem_ErrHdlr(ref link, ref item, ref instance, ref ht, ref ex));
            Assert.Equal(1, callOut.GetDataItemInstances_Start(ref link, ref item, ref ht));
            Assert.Equal(1, callOut.GetDataItemInstances_End(ref link, ref item, ref ht));
            Assert.Equal(1, callOut.GetDataItemInstances_ErrHdlr(ref link, ref item, ref ht, ref ex));
            callOut.SetDataItem_Start(ref link, ref item, ref instance, ref value, ref ht);
            callOut.SetDataItem_End(ref link, ref item, ref instance, ref value, ref ht);
            callOut.SetDataItem_ErrHdlr(ref link, ref item, ref instance, ref value, ref ht, ref ex);
            // item is passed as the variable name; only the null answer is checked.
            Assert.Null(callOut.GetVariable(ref item, ref ht));
            // The values are compared as boxed objects, so the expected instance must be written
            // 3L: a boxed int 3 does not equal the boxed long 3.
            Assert.Equal(new object[] { "link", "item", 3L, "typed" }, new object[] { link, item, instance, value });
        }

        [Fact]
        public void TaskHooksContinueWithNoTargetAndArgumentsUntouched()
        {
            IContext context = handler;
            IContext contextIn = context;
            ISessionManager manager = new SessionManager();
            ISessionManager managerIn = manager;
            IMessage message = manager.GetMessageObject();
            IMessage messageIn = message;
            IScreenObjectLauncher launcher = null;
            IDataBroker broker = null;
            // Starts false so the final check shows that neither the after-service hook nor the
            // end hook set it through ref.
            bool result = false;
            Exception ex = new Exception("pending");
            Exception exIn = ex;
            string service = "svc";
            // One slot per out call, filled in call order from index 0 to 5, so Assert.All can
            // check that every hook set its URL to "".
            string[] urls = new string[6];
            // Every task, pre-process and service hook, error handlers included, is expected to
            // return true.
            Assert.True(callOut.PerformTask_Start("btn", "click", "", out urls[0], ref ht));
            Assert.True(callOut.PerformTask_After_Context("btn", "click", "", out urls[1], ref ht, ref context,
                                                          ref manager, ref message, ref launcher, ref broker));
            Assert.True(callOut.PerformTask_Before_ExecuteService("btn", "click", "", out urls[2], ref ht, ref context,
                                                                  ref manager, ref message, ref launcher, ref broker));
            Assert.True(callOut.PerformTask_After_ExecuteService("btn", "click", "", out urls[3], ref ht, ref context,
                                                                 ref manager, ref message, ref launcher, ref broker,
                                                                 ref result));
            Assert.True(callOut.PerformTask_End("btn", "click", "", out urls[4], ref ht, ref context, ref manager,
                                                ref message, ref launcher, ref broker, ref result));
            Assert.True(callOut.PerformTask_ErrHdlr("btn", "click", "", out urls[5], ref ht, ref ex));
            Assert.All(urls, url => Assert.Equal("", url));
            Assert.True(callOut.PreProcess1_Start(ref ht) && callOut.PreProcess1_End(ref ht)
                        && callOut.PreProcess1_ErrHdlr(ref ht, ref ex));
            Assert.True(callOut.PreProcess2_Start(ref ht) && callOut.PreProcess2_After_ExecuteService(ref ht)
                        && callOut.PreProcess2_End(ref ht) && callOut.PreProcess2_ErrHdlr(ref ht, ref ex));
            Assert.True(callOut.PreProcess3_Start(ref ht) && callOut.PreProcess3_After_ExecuteService(ref ht)
                        && callOut.PreProcess3_End(ref ht) && callOut.PreProcess3_ErrHdlr(ref ht, ref ex));
            // The service name passes through all three service hooks and must still be "svc"
            // afterwards.
            Assert.True(callOut.ExecuteService_Start(ref service) && callOut.ExecuteService_End(ref service)
                        && callOut.ExecuteService_ErrHdlr(ref service, ref ex));
            Assert.Same(contextIn, context);
            Assert.Same(managerIn, manager);
            Assert.Same(messageIn, message);
            Assert.Same(exIn, ex);
            // Null in, null out: the hooks must not supply a launcher or data broker.
            Assert.Null(launcher);
            Assert.Null(broker);
            Assert.False(result);
            Assert.Equal("svc", service);
        }

        [Fact]
        public void ScreenDataHooksKeepTheNodeAndItsXml()
        {
            XmlNode node = Screen();
            XmlNode nodeIn = node;
            string xml = node.OuterXml;
            string tab = "main";
            string task = "task";
            Exception ex = new Exception("pending");
            callOut.UpdateScreenData_Start(ref tab, ref node, ref ht);
            callOut.UpdateScreenData_Inside_SelectCase_TabName(ref tab, ref node, ref ht);
            callOut.UpdateScreenData_End(ref tab, ref node, ref ht);
            callOut.UpdateScreenData_ErrHdlr(ref tab, ref node, ref ht, ref ex);
            callOut.GetScreenData_Start(ref tab, ref node, ref ht);
            callOut.GetScreenData_End(ref tab, ref node, ref ht);
            callOut.GetScreenData_ErrHdlr(ref tab, ref node, ref ht, ref ex);
            callOut.GetTaskData_Start(ref tab, ref task, ref node);
            callOut.GetTaskData_End(ref tab, ref task, ref node);
            callOut.GetTaskData_ErrHdlr(ref tab, ref task, ref node, ref ex);
            // Same node object and same XML text, so no hook replaced the node or changed its
            // content.
            Assert.Same(nodeIn, node);
            Assert.Equal(xml, node.OuterXml);
            // The display-URL hooks are expected to answer "" like the direct call.
            Assert.Equal("", callOut.GetDisplayURL_Start(ref tab));
            Assert.Equal("", callOut.GetDisplayURL_End(ref tab));
            Assert.Equal("", callOut.GetDisplayURL_ErrHdlr(ref tab, ref ex));
        }

        [Fact]
        public void ContextHooksGiveNullAndKeepTheValue()
        {
            string name = "user";
            // A plain object, so Assert.Same can pass only if the hooks left this exact reference.
            object value = new object();
            object valueIn = value;
            Exception ex = new Exception("pending");
            // The context hooks are expected to answer null, unlike the direct GetContextValue,
            // which answers true.
            Assert.Null(callOut.GetContextValue_Start(ref name, ref ht));
            Assert.Null(callOut.GetContextValue_End(ref name, ref ht));
            Assert.Null(callOut.GetContextValue_ErrHdlr(ref name, ref ht, ref ex));
            callOut.SetContextValue_Start(ref name, ref value, ref ht);
            callOut.SetContextValue_End(ref name, ref value, ref ht);
            callOut.SetContextValue_ErrHdlr(ref name, ref value, ref ht, ref ex);
            Assert.Same(valueIn, value);
        }

        [Fact]
        public void FillMessageObjectRecordsOnTheSessionsMessage()
        {
            // Kept as the concrete type so its Message list can be inspected after the call.
            SessionManager manager = new SessionManager();
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""),
                                                  new HttpResponse(new StringWriter()));
            SessionStateItemCollection items = new SessionStateItemCollection();
            // The manager is stored under the same key the example uses.
            items["SessionManager"] = manager;
            // The session is attached to this context object before it becomes
            // HttpContext.Current.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("id", items,
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            // Current is cleared in finally, so a failing call cannot leave a request context
            // behind for later tests.
            try
            {
                handler.FillMessageObject("label", "ILBO0001", "text");
            }
            finally
            {
                HttpContext.Current = null;
            }
            Assert.Single(manager.Message.Messages);
            // Traced: FillMessageObject("label", "ILBO0001", "text") is expected to reach
            // AddMessage as number ILBO0001, message text, method label, empty detail and severity
            // "5", and Message stores the values in that order.
            Assert.Equal(new[] { "ILBO0001", "text", "label", "", "5" }, manager.Message.Messages[0]);
        }

        [Fact]
        public void FillMessageObjectOutsideARequestRecordsNothing()
        {
            // Clears any context another test left, so the call runs with no request at all.
            HttpContext.Current = null;
            // Record.Exception returns null when the lambda finishes without throwing; with no
            // session there is no manager whose messages could be checked.
            Assert.Null(Record.Exception(() => handler.FillMessageObject("label", "ILBO0001", "text")));
        }
    }
}

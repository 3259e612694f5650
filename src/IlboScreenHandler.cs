/*
 * Implements a web screen handler through IILBO, IContext and IIlboCallOut. It has two groups of
 * public methods. One group is direct entry points such as GetControl, GetDataItem and
 * PerformTask. The other is hook methods for the same operations, named with _Start, _After_…,
 * _Before_…, _End and _ErrHdlr suffixes, plus ExecuteService hooks. Each body hands back a fixed
 * value (null, an empty string, true or 1) or does nothing. Nearly every catch reports through
 * FillMessageObject, which writes into the message object of the SessionManager stored in the
 * ASP.NET session; most methods then rethrow, while the PerformTask hooks return false.
 */
using System;
using System.Collections;
using Ramco.VW.RT.Web.Controls;

using Ramco.VW.RT.Web.Core;
using System.Web;
using System.Xml;
using Plf.Ramco.WebCallout.Interface;
using Plf.Ramco.WebCallout.Interface.Entity;
 
namespace Ilbo.Handlers

{
    /// <summary>
    /// Declares no fields, so the class keeps no state of its own between calls. Everything a
    /// method works with arrives through its parameters, or, in FillMessageObject, is read from the
    /// current HTTP session.
    /// </summary>
    public class IlboScreenHandler : IILBO, IContext, IIlboCallOut
    {
        /// <summary>
        /// Returns null for any control ID, including null or an unknown ID. A caller that
        /// dereferences the result without checking will fail on its side, not in here.
        /// </summary>
        public IControl GetControl(string sControlID)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                // The label is built by plain concatenation, so a null sControlID shows as empty
                // quotes. ILBO0004 is also the code used by the GetControl_* hooks, so one error
                // number covers both paths.
                FillMessageObject("ep_ui_prf : GetControl(sControlID = \"" + sControlID + "\")", 
                                   "ILBO0004", e.Message);
                // Wrapping keeps the caught exception as InnerException, so its type and stack
                // trace stay reachable. The thrown object itself is only a plain Exception
                // carrying the same message.
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns an empty string for every link, data item and instance, so callers cannot tell
        /// an unset item from one holding an empty value.
        /// </summary>
        public string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                // nInstance is written without quotes, unlike the string arguments. For example,
                // link "L1", item "qty" and instance 2 give the label ep_ui_prf :
                // GetDataItem(sLinkID = "L1", sDataItemName = "qty", nInstance = 2).
                FillMessageObject("ep_ui_prf : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName 
                                   + "\", nInstance = " + nInstance + ")" , "ILBO0005", e.Message);
                throw new Exception(e.Message, e);
            }
        }
		
        /// <summary>
        /// Accepts a value for a data item and keeps nothing, so a later GetDataItem for the same
        /// link, item and instance still returns an empty string.
        /// </summary>
        public void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                // The label includes sValue in quotes, so the value being set ends up in the
                // session message text alongside the error code ILBO0007.
                FillMessageObject("ep_ui_prf : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName 
                                   + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")" , "ILBO0007", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Receives the tab name and the screen XML and leaves both unchanged; the node is passed
        /// by reference but never written.
        /// </summary>
        public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                // The whole OuterXml of nodeScreenInfo goes into the label, so the stored message
                // grows with the size of the screen node passed in.
                FillMessageObject("ep_ui_prf : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + 
                                  nodeScreenInfo.OuterXml + "\")" , "ILBO0010", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns null for every variable name, so no IGlobalVariable instance is ever created
        /// here.
        /// </summary>
        public IGlobalVariable GetVariable(string sVariable)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("ep_ui_prf : GetVariable(sVariable = \"" + sVariable + "\")", "ILBO0008", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Reports success for every control and event, and gives back an empty target URL.
        /// </summary>
        public bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL)
        {
            // An out parameter must be assigned before the method can return. Setting it before
            // the try means any later return path already satisfies that rule.
            sTargetURL = "";
            try
            {
                // true is returned for every event, whatever sControlID, sEventName or
                // sEventDetails hold.
                return true;
           }
            catch (Exception e)
            {
                // The label carries the control, event and event details. ILBO0009 is shared with
                // every PerformTask_* hook, so the number alone does not say which stage failed.
                FillMessageObject("ep_ui_prf : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" + sEventName +
                                   "\", sEventDetails = \"" + sEventDetails + "\")", "ILBO0009", e.Message);
                throw new Exception(e.Message, e);
           }
        }
        /// <summary>
        /// Returns 1 for any link and data item, so a caller that loops over instances from 1 to
        /// the count visits exactly one instance.
        /// </summary>
        public long GetDataItemInstances(string sLinkID, string sDataItemName)
        {
            try
            {
                return 1;
            }
            catch (Exception e) 
            {
                // ILBO0006 and the same argument layout are reused by the GetDataItemInstances_*
                // hooks, differing only in the prefix before the colon.
                FillMessageObject("ep_ui_prf : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName 
                                   + "\")", "ILBO0006", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns true unconditionally. PreProcess1, PreProcess2 and PreProcess3 are reported
        /// under ILBO0011, ILBO0012 and ILBO0013 respectively.
        /// </summary>
        public bool PreProcess1()
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "ep_ui_prf : PreProcess1()", "ILBO0011", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same shape as PreProcess1 but reports under ILBO0012.
        /// </summary>
        public bool PreProcess2()
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "ep_ui_prf : PreProcess2()", "ILBO0012", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same shape as PreProcess1 but reports under ILBO0013.
        /// </summary>
        public bool PreProcess3()
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "ep_ui_prf : PreProcess3()", "ILBO0013", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Leaves all controls as they are. Errors are filed under ILBO0002, the same code the
        /// ResetControls_* hooks use.
        /// </summary>
        public void ResetControls()
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("ep_ui_prf : ResetControls()", "ILBO0002", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Receives a tab name and screen node and adds nothing to the node. A caller reading the
        /// node afterwards sees exactly what it passed in.
        /// </summary>
        public void GetScreenData(string sTabName, XmlNode nodeScreenInfo)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("ep_ui_prf : GetScreenData(sTabName = \"" + sTabName + 
                                  "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Like GetScreenData but also takes a task name, which appears in the error label between
        /// the tab name and the XML.
        /// </summary>
        public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("ep_ui_prf : GetTaskData(sTabName = \"" + sTabName +  "\", sTaskName = \"" + sTaskName +
                                 "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns an empty string as the display URL for every tab name.
        /// </summary>
        public string GetDisplayURL(string sTabName)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("ep_ui_prf : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Accepts a context name and value and stores neither, so GetContextValue does not reflect
        /// values set here.
        /// </summary>
        public void SetContextValue(string sContextName, object sContextValue)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                // sContextValue is an object: concatenation calls its ToString, and a null value
                // becomes empty text. It is also written without surrounding quotes, unlike the
                // string arguments.
                FillMessageObject("ep_ui_prf : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = "
                                 + sContextValue + ")", "ILBO0015", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns a boxed true for every context name. The GetContextValue_* hooks below return
        /// null instead, so the two paths give different results for the same name.
        /// </summary>
        public object GetContextValue(string sContextName)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("ep_ui_prf : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// The Constructor_* hooks return true and take the context hashtable by ref, so a body
        /// that replaced it would replace the caller's table too.
        /// </summary>
        public bool Constructor_Start(ref Hashtable htContextItems)
        {
            try
            {
                return true;
           }
            catch (Exception ex)
            {
                // Unlike most methods here, the Constructor_* catches rethrow without calling
                // FillMessageObject, so a failure in these hooks leaves no entry in the session
                // message object.
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same pattern as Constructor_Start: returns true, and its catch rethrows without
        /// recording a message.
        /// </summary>
        public bool Constructor_After_AddViewInfo(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same pattern as Constructor_Start; nothing in htContextItems is read or changed.
        /// </summary>
        public bool Constructor_After_InitializeControls(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same pattern as Constructor_Start; the last of the four constructor hooks.
        /// </summary>
        public bool Constructor_End(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// The InitializeControls_* hooks do nothing with htContextItems.
        /// </summary>
        public void InitializeControls_Start(ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                // All three InitializeControls hooks use the same label and ILBO0001, so a stored
                // message cannot tell Start, End and ErrHdlr apart.
                FillMessageObject("IlboScreenHandler : InitializeControls()", "ILBO0001", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as InitializeControls_Start, with the same label and code in its catch.
        /// </summary>
        public void InitializeControls_End(ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : InitializeControls()", "ILBO0001", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// exx is passed by ref but never assigned, so the caller's variable still holds the
        /// original exception when this returns.
        /// </summary>
        public void InitializeControls_ErrHdlr(ref Hashtable htContextItems, ref Exception exx)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : InitializeControls()", "ILBO0001", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// The ResetControls_* hooks share ILBO0002 and the label ResetControls() with the direct
        /// ResetControls method's code.
        /// </summary>
        public void ResetControls_Start(ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : ResetControls()", "ILBO0002", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as ResetControls_Start.
        /// </summary>
        public void ResetControls_End(ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : ResetControls()", "ILBO0002", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Receives the failing exception by ref and leaves it in place, then returns without
        /// reporting anything itself.
        /// </summary>
        public void ResetControls_ErrHdlr(ref Hashtable htContextItems, ref Exception exx)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : ResetControls()", "ILBO0002", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// The AddViewInfo_* hooks report under ILBO0003 with one shared label.
        /// </summary>
        public void AddViewInfo_Start(ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : AddViewInfo()", "ILBO0003", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Receives the session manager and context by ref. Assigning either inside the body would
        /// change the caller's references, which is why they are not plain value parameters.
        /// </summary>
        public void AddViewInfo_After_Context(ref Hashtable htContextItems, ref ISessionManager ISManager, 
                                              ref IContext ISMContext)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : AddViewInfo()", "ILBO0003", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same parameters as AddViewInfo_After_Context; none of them is read or replaced.
        /// </summary>
        public void AddViewInfo_End(ref Hashtable htContextItems, ref ISessionManager ISManager, 
                                              ref IContext ISMContext)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : AddViewInfo()", "ILBO0003", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Adds exx to the AddViewInfo_After_Context parameters; exx is not inspected or cleared.
        /// </summary>
        public void AddViewInfo_ErrHdlr(ref Hashtable htContextItems, ref ISessionManager ISManager, 
                                              ref IContext ISMContext, ref Exception exx)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : AddViewInfo()", "ILBO0003", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Returns null. sControlID is by ref, so a body could rewrite the ID the caller goes on to
        /// use.
        /// </summary>
        public IControl GetControl_Start(ref Hashtable htContextItems, ref string sControlID)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetControl(sControlID = \"" + sControlID + "\")", 
                                   "ILBO0004", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as GetControl_Start; returns null and leaves the ID unchanged.
        /// </summary>
        public IControl GetControl_End(ref Hashtable htContextItems, ref string sControlID)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetControl(sControlID = \"" + sControlID + "\")", 
                                   "ILBO0004", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns null whatever exception arrives in exx.
        /// </summary>
        public IControl GetControl_ErrHdlr(ref Hashtable htContextItems, ref string sControlID, ref Exception exx)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetControl(sControlID = \"" + sControlID + "\")", 
                                   "ILBO0004", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Unlike the direct GetDataItem, the hook takes htContextItems last and every argument by
        /// ref. It returns an empty string.
        /// </summary>
        public string GetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, 
                                        ref Hashtable htContextItems)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" 
                                  + sDataItemName + "\", nInstance = " + nInstance + ")" , "ILBO0005", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same signature and result as GetDataItem_Start.
        /// </summary>
        public string GetDataItem_End(ref string sLinkID, ref string sDataItemName, ref long nInstance, 
                                        ref Hashtable htContextItems)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" 
                                  + sDataItemName + "\", nInstance = " + nInstance + ")" , "ILBO0005", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Adds exx after htContextItems; still returns an empty string.
        /// </summary>
        public string GetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, 
                                        ref Hashtable htContextItems, ref Exception exx)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" 
                                  + sDataItemName + "\", nInstance = " + nInstance + ")" , "ILBO0005", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Returns 1 like the direct GetDataItemInstances, with link and item names taken by ref.
        /// </summary>
        public long GetDataItemInstances_Start(ref string sLinkID, ref string sDataItemName, 
                                               ref Hashtable htContextItems)
        {
            try
            {
                return 1;
            }
            catch (Exception e) 
            {
                FillMessageObject("IlboScreenHandler : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName 
                                   + "\")", "ILBO0006", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as GetDataItemInstances_Start.
        /// </summary>
        public long GetDataItemInstances_End(ref string sLinkID, ref string sDataItemName, 
                                               ref Hashtable htContextItems)
        {
            try
            {
                return 1;
            }
            catch (Exception e) 
            {
                FillMessageObject("IlboScreenHandler : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName 
                                   + "\")", "ILBO0006", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns 1 even in the error hook, so the instance count after a failure is still one.
        /// </summary>
        public long GetDataItemInstances_ErrHdlr(ref string sLinkID, ref string sDataItemName, 
                                               ref Hashtable htContextItems, ref Exception exx)
        {
            try
            {
                return 1;
            }
            catch (Exception e) 
            {
                FillMessageObject("IlboScreenHandler : GetDataItemInstances(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" + sDataItemName 
                                   + "\")", "ILBO0006", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// sValue is taken by ref, so a body could change the value the caller then stores. Here it
        /// is left as passed.
        /// </summary>
        public void SetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, 
                                      ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" 
                                  + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")" , "ILBO0007", e.Message);
                throw new Exception(e.Message, e);
            }
        }

         /// <summary>
         /// Same parameters and behavior as SetDataItem_Start.
         /// </summary>
         public void SetDataItem_End(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, 
                                      ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" 
                                  + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")" , "ILBO0007", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Adds the failing exception as ex; the label and ILBO0007 match the other SetDataItem
        /// paths.
        /// </summary>
        public void SetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, 
                                      ref Hashtable htContextItems, ref Exception ex)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : SetDataItem(sLinkID = \"" + sLinkID + "\", sDataItemName = \"" 
                                  + sDataItemName + "\", nInstance = " + nInstance + ", sValue = \"" + sValue + "\")" , "ILBO0007", e.Message);
                throw new Exception(e.Message, e);
            }
        }

         /// <summary>
         /// An overload of GetVariable told apart from the direct one by its two ref parameters.
         /// Like that one, it returns null.
         /// </summary>
         public IGlobalVariable GetVariable(ref string sVariable, ref Hashtable htContextItems)
         {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetVariable(sVariable = \"" + sVariable + "\")", "ILBO0008", e.Message);
                throw new Exception(e.Message, e);
            }
         }

        /// <summary>
        /// The context strings are by value here while htContextItems is by ref, so only the
        /// hashtable and the target URL can flow back to the caller.
        /// </summary>
        public bool PerformTask_Start(string sControlID, string sEventName, string sEventDetails, out string sTargetURL, 
                                      ref Hashtable htContextItems)
        {
            // Assigned before the try because the catch returns normally, and an out parameter
            // must be set on that path as well.
            sTargetURL = "";

            try
            {
                       
                // Any return of true leaves sTargetURL empty.
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" 
                                  + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", 
                                   "ILBO0009", e.Message);
                // Returns false instead of rethrowing, so this hook's failures reach the caller
                // only through the return value and the session message object.
                return false;
            }
        }
        /// <summary>
        /// Also receives the session context and manager, message object, screen object launcher
        /// and data broker by ref, so a body could replace any of them for the caller.
        /// </summary>
        public bool PerformTask_After_Context(string sControlID, string sEventName, string sEventDetails, 
                                              out string sTargetURL, ref Hashtable htContextItems, 
                                              ref IContext ISMContext, ref ISessionManager ISManager,
                                              ref IMessage IMsg, ref IScreenObjectLauncher IHandler,
                                              ref IDataBroker IDBroker)
        {
            // Set first for the same reason as in PerformTask_Start: the catch returns, so the out
            // value must already be assigned.
            sTargetURL = "";

            try
            {
                       
                // Returns true with an empty target URL.
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" 
                                  + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", 
                                   "ILBO0009", e.Message);
                // Reports under ILBO0009 and returns false, matching the other PerformTask hooks.
                return false;
            }
        }
        /// <summary>
        /// Takes the same parameters as PerformTask_After_Context.
        /// </summary>
        public bool PerformTask_Before_ExecuteService(string sControlID, string sEventName, string sEventDetails, 
                                              out string sTargetURL, ref Hashtable htContextItems, 
                                              ref IContext ISMContext, ref ISessionManager ISManager,
                                              ref IMessage IMsg, ref IScreenObjectLauncher IHandler,
                                              ref IDataBroker IDBroker)
        {
            // Same out-parameter assignment as the other PerformTask hooks.
            sTargetURL = "";

            try
            {
                       
                // Returns true; none of the by-ref service objects are touched.
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" 
                                  + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", 
                                   "ILBO0009", e.Message);
                // Returns false after recording the message.
                return false;
            }
        }


        /// <summary>
        /// Adds bServiceResult by ref after the data broker. The body neither reads nor changes it.
        /// </summary>
        public bool PerformTask_After_ExecuteService(string sControlID, string sEventName, string sEventDetails, 
                                              out string sTargetURL, ref Hashtable htContextItems, 
                                              ref IContext ISMContext, ref ISessionManager ISManager,
                                              ref IMessage IMsg, ref IScreenObjectLauncher IHandler,
                                              ref IDataBroker IDBroker, ref bool bServiceResult)
        {
            // Assigned before the try so both the success and the catch paths leave a defined URL.
            sTargetURL = "";

            try
            {
                // Returns true whatever bServiceResult holds.
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" 
                                  + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", 
                                   "ILBO0009", e.Message);
                // Returns false after recording ILBO0009.
                return false;
            }
        }
        /// <summary>
        /// Same parameter list as PerformTask_After_ExecuteService, including bServiceResult.
        /// </summary>
        public bool PerformTask_End(string sControlID, string sEventName, string sEventDetails, 
                                              out string sTargetURL, ref Hashtable htContextItems, 
                                              ref IContext ISMContext, ref ISessionManager ISManager,
                                              ref IMessage IMsg, ref IScreenObjectLauncher IHandler,
                                              ref IDataBroker IDBroker, ref bool bServiceResult)
        {
            // The target URL handed back is empty.
            sTargetURL = "";

            try
            {
                        // Returns true, leaving every by-ref argument as passed.
                        return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" 
                                  + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", 
                                   "ILBO0009", e.Message);
                // Returns false after recording the message.
                return false;
            }
        }
        /// <summary>
        /// Takes only the basic PerformTask arguments, the context hashtable and the exception,
        /// without the service objects.
        /// </summary>
        public bool PerformTask_ErrHdlr(string sControlID, string sEventName, string sEventDetails, 
                                              out string sTargetURL, ref Hashtable htContextItems, 
                                              ref Exception ex)
        {
            // Same out-parameter assignment before the try.
            sTargetURL = "";

            try
            {
                        // Returns true, so a caller that treats this result as "handled" sees the
                        // error as handled.
                        return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : PerformTask(sControlID = \"" + sControlID + "\",  sEventName = \"" 
                                  + sEventName + "\", sEventDetails = \"" + sEventDetails + "\")", 
                                   "ILBO0009", e.Message);
                // Reports under ILBO0009 and returns false.
                return false;
            }
        }

        /// <summary>
        /// The UpdateScreenData_* hooks take the tab name and node by ref and report under
        /// ILBO0010, each quoting the node's OuterXml in its label.
        /// </summary>
        public void UpdateScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, 
                                           ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + 
                                  nodeScreenInfo.OuterXml + "\")" , "ILBO0010", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Has the same parameters as UpdateScreenData_Start and leaves sTabName and nodeScreenInfo
        /// unchanged.
        /// </summary>
        public void UpdateScreenData_Inside_SelectCase_TabName(ref string sTabName, ref XmlNode nodeScreenInfo, 
                                           ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + 
                                  nodeScreenInfo.OuterXml + "\")" , "ILBO0010", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as UpdateScreenData_Start.
        /// </summary>
        public void UpdateScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, 
                                           ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + 
                                  nodeScreenInfo.OuterXml + "\")" , "ILBO0010", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Adds ex; neither the node nor the exception is changed.
        /// </summary>
        public void UpdateScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, 
                                           ref Hashtable htContextItems, ref Exception ex)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : UpdateScreenData(sTabName = \"" + sTabName + "\", nodeScreenInfo =\"" + 
                                  nodeScreenInfo.OuterXml + "\")" , "ILBO0010", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Each PreProcess1_* hook returns true and reports under ILBO0011 with the label
        /// PreProcess1().
        /// </summary>
        public bool PreProcess1_Start(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess1()", "ILBO0011", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as PreProcess1_Start.
        /// </summary>
        public bool PreProcess1_End(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess1()", "ILBO0011", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns true even when called with an exception in ex.
        /// </summary>
        public bool PreProcess1_ErrHdlr(ref Hashtable htContextItems, ref Exception ex)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess1()", "ILBO0011", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// The PreProcess2_* hooks return true and mostly report under ILBO0012.
        /// </summary>
        public bool PreProcess2_Start(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess2()", "ILBO0012", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Its catch records the label PreProcess1() with ILBO0011, not the PreProcess2 label and
        /// code used by its neighbours.
        /// </summary>
        public bool PreProcess2_After_ExecuteService(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess1()", "ILBO0011", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as PreProcess2_Start, reporting under ILBO0012.
        /// </summary>
        public bool PreProcess2_End(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess2()", "ILBO0012", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns true; ex is left untouched.
        /// </summary>
        public bool PreProcess2_ErrHdlr(ref Hashtable htContextItems, ref Exception ex)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess2()", "ILBO0012", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// The PreProcess3_* hooks return true and mostly report under ILBO0013.
        /// </summary>
        public bool PreProcess3_Start(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess3()", "ILBO0013", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Like PreProcess2_After_ExecuteService, its catch records PreProcess1() and ILBO0011.
        /// </summary>
        public bool PreProcess3_After_ExecuteService(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess1()", "ILBO0011", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as PreProcess3_Start, reporting under ILBO0013.
        /// </summary>
        public bool PreProcess3_End(ref Hashtable htContextItems)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess3()", "ILBO0013", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns true; ex is left untouched.
        /// </summary>
        public bool PreProcess3_ErrHdlr(ref Hashtable htContextItems, ref Exception ex)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject( "IlboScreenHandler : PreProcess3()", "ILBO0013", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Returns null for every context name, unlike the direct GetContextValue, which returns
        /// true.
        /// </summary>
        public object GetContextValue_Start(ref string sContextName, ref Hashtable htContextItems)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as GetContextValue_Start.
        /// </summary>
        public object GetContextValue_End(ref string sContextName, ref Hashtable htContextItems)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns null as well; the exception is not inspected.
        /// </summary>
        public object GetContextValue_ErrHdlr(ref string sContextName, ref Hashtable htContextItems, ref Exception ex)
        {
            try
            {
                return null;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetContextValue(sContextName = \"" + sContextName + "\")", "ILBO0014", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// sContextValue is an object passed by ref, so a body could swap the value the caller ends
        /// up storing. Here it is unchanged.
        /// </summary>
        public void SetContextValue_Start(ref string sContextName, ref object sContextValue, ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = "
                                 + sContextValue + ")", "ILBO0015", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as SetContextValue_Start.
        /// </summary>
        public void SetContextValue_End(ref string sContextName, ref object sContextValue, ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = "
                                 + sContextValue + ")", "ILBO0015", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Adds ex; the catch formats the value without quotes, as the other SetContextValue paths
        /// do.
        /// </summary>
        public void SetContextValue_ErrHdlr(ref string sContextName, ref object sContextValue, ref Hashtable htContextItems
                                            , ref Exception ex)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : SetContextValue(sContextName = \"" + sContextName + "\", sContextValue = "
                                 + sContextValue + ")", "ILBO0015", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// The GetScreenData_* hooks report under ILBO0016 and add nothing to nodeScreenInfo.
        /// </summary>
        public void GetScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetScreenData(sTabName = \"" + sTabName + 
                                  "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as GetScreenData_Start.
        /// </summary>
        public void GetScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetScreenData(sTabName = \"" + sTabName + 
                                  "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Adds ex after htContextItems; it is not inspected.
        /// </summary>
        public void GetScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Hashtable htContextItems
                                          , ref Exception ex)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetScreenData(sTabName = \"" + sTabName + 
                                  "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\")", "ILBO0016", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Unlike most hooks, the GetTaskData_* hooks take no htContextItems parameter. They report
        /// under ILBO0017.
        /// </summary>
        public void GetTaskData_Start(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetTaskData(sTabName = \"" + sTabName +  "\", sTaskName = \"" + sTaskName +
                                 "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as GetTaskData_Start.
        /// </summary>
        public void GetTaskData_End(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetTaskData(sTabName = \"" + sTabName +  "\", sTaskName = \"" + sTaskName +
                                 "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Adds ex; the tab name, task name and node are left as passed.
        /// </summary>
        public void GetTaskData_ErrHdlr(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo
                                        , ref Exception ex)
        {
            try
            {
                       
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetTaskData(sTabName = \"" + sTabName +  "\", sTaskName = \"" + sTaskName +
                                 "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml + "\" )", "ILBO0017", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// The GetDisplayURL_* hooks take only the tab name, return an empty string and report
        /// under ILBO0018.
        /// </summary>
        public string GetDisplayURL_Start(ref string sTabName)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as GetDisplayURL_Start.
        /// </summary>
        public string GetDisplayURL_End(ref string sTabName)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns an empty URL even after an error.
        /// </summary>
        public string GetDisplayURL_ErrHdlr(ref string sTabName, ref Exception ex)
        {
            try
            {
                return "";
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : GetDisplayURL(sTabName = \"" + sTabName + "\")", "ILBO0018", e.Message);
                throw new Exception(e.Message, e);
            }
        }


        /// <summary>
        /// The ExecuteService_* hooks have no direct, unsuffixed ExecuteService counterpart in this
        /// class. They return true and report under ILBO0019.
        /// </summary>
        public bool ExecuteService_Start(ref string sServiceName)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                // The label quotes the service name, so a null sServiceName appears as empty
                // quotes.
                FillMessageObject("IlboScreenHandler : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Same as ExecuteService_Start.
        /// </summary>
        public bool ExecuteService_End(ref string sServiceName)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", e.Message);
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Returns true and leaves ex as passed.
        /// </summary>
        public bool ExecuteService_ErrHdlr(ref string sServiceName, ref Exception ex)
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                FillMessageObject("IlboScreenHandler : ExecuteService(sServiceName = \"" + sServiceName + "\")", "ILBO0019", e.Message);
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Every reporting catch in the class funnels through here. It adds the error number,
        /// message and method label to the session's message object and never throws, so the
        /// caller's own rethrow or return false always runs afterwards.
        /// </summary>
        public void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
        {
            try
            {
                // Looks up the "SessionManager" session entry. If there is no current HTTP context
                // or session, or the entry is missing or of another type, this line throws and the
                // empty catch below absorbs it.
                ISessionManager sessionManager = (ISessionManager)HttpContext.Current.Session["SessionManager"];
                // Arguments go in the order error number, message, method label, then an empty
                // string and "5"; keep that order when changing the call.
                sessionManager.GetMessageObject().AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");
            }
            catch (Exception)
            {
            }
        }
    }
}

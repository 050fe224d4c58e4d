using System;
using System.Collections;
using System.Runtime.CompilerServices;
using mshtml;

namespace Galvirel.DHTMLTextBox
{
   /// <summary>  
   /// This class is what is used to add script objects to allow events to  
   /// be raised from the browser.  
   /// </summary>  
   /// <remarks>  
   /// You want this class to live as long as the document is available since the object  
   /// is accessed by the DOM so it must be alive as long as the content is.   
   /// </remarks>  
   public class DomEventSink  
   {   
       

      private mshtml.HTMLDocument Document;  
      private DHTMLTextBox.HTMLEventHandler EventBubbleEvent;  

      ArrayList AddedObjects = new ArrayList();
      
      #region Constructors  
      /// <summary>  
      /// Creates a new instance of DomEventSink  
      /// </summary>  
      /// <param name="documentObject"></param>  
      public DomEventSink(mshtml.HTMLDocument documentObject)  
      {  
         Document = documentObject;  
      }  
      #endregion  


      #region Other Methods  
      
      /// <summary>
      /// Publishes this sink to the page script under the global name DHTMLTextBoxEventSink,
      /// whatever Name is passed. The document's ondataavailable property is borrowed as a slot to
      /// hand the managed object across, read back by script, then cleared so the handler stays
      /// empty. Name is only recorded so Dispose can null it later.
      /// </summary>
      public void AddObject(string Name, object obj)  
      {  
         ((mshtml.DispHTMLDocument)(Document)).ondataavailable = this;  
         ((mshtml.DispHTMLDocument)(Document)).parentWindow.execScript("var DHTMLTextBoxEventSink = document.ondataavailable;", "JScript");  
         ((mshtml.DispHTMLDocument)(Document)).ondataavailable = "";
         AddedObjects.Add(Name);
      }  


      /// <summary>  
      /// Registers the sink in the document's script and hooks the document events to it  
      /// </summary>  
      public void InitSink()  
      {  
         // Must run before the script below and before any AddEventHandler call, since
         // __BubbleEvent calls through the global this sets up.
         AddObject("DHTMLTextBoxEventSink",this);  
		
         ((mshtml.DispHTMLDocument)(Document)).parentWindow.execScript("function __BubbleEvent() " + 
         "{\n" +
         "\ttry {\n" +
         "\t\tDHTMLTextBoxEventSink.BubbleEvent(event);\n" + 
         "\t} catch(e) " + 
         "{" +
         "\t\tDHTMLTextBoxEventSink.BubbleSpecialEvent(event);\n" + 
         "\t}" +
         "}", "JScript");    

		 /*
		 * Most events that occur inside the document bubble up to the document object.
		 * So mouse events ALWAYS land up on the document. No need to attach handlers.
		 * Events expected: all keyboard events, all mouse events. If you need more, add.
		 */

		this.AddEventHandler("document.onkeydown");
         this.AddEventHandler("document.onkeyup"); 
         this.AddEventHandler("document.onkeypress"); 
		
         this.AddEventHandler("document.onmouseout");
         this.AddEventHandler("document.onmouseover");  
         this.AddEventHandler("document.onmousedown");  
         this.AddEventHandler("document.onmousemove"); 
         this.AddEventHandler("document.onmouseup"); 
         this.AddEventHandler("document.onclick"); 
         this.AddEventHandler("document.ondblclick"); 

		 this.AddEventHandler("document.onactivate"); 
		 this.AddEventHandler("document.ondeactivate"); 
		
		 this.AddEventHandler("document.onfocusin"); 
		 this.AddEventHandler("document.onfocusout"); 

		 this.AddEventHandler("document.onmousewheel"); 

		this.AddEventHandler("document.onselectionchange");
		this.AddEventHandler("document.onselectstart");
		this.AddEventHandler("document.ondragstart");
      }  
      

      /// <summary>  
      /// Adds an eventhandler to a specific document event  
      /// </summary>  
      /// <param name="eventName"></param>  
      /// <example>  
      /// sink.AddEventHandler("document.onmouseover");  
      /// </example>  
      public void AddEventHandler(string eventName)  
      {  
         // A failing assignment, such as an event the document does not support, is swallowed so
         // the remaining handlers still get hooked.
         try  
         {  
            ((mshtml.DispHTMLDocument)(Document)).parentWindow.execScript(eventName + " = __BubbleEvent;", "JScript");  
         }  
         catch  
         {   
         }  
      }  

        
      /// <summary>  
      /// This event is raised when a new event is captured. It's raised  
      /// from the scripting code created in InitSink()  
      /// </summary>  
      public event DHTMLTextBox.HTMLEventHandler EventBubble  
      {  
         // Synchronized locks on this instance, so subscribing and unsubscribing from several
         // threads cannot lose a handler.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add  
         {  
            this.EventBubbleEvent += value;  
         }  
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove  
         {  
            this.EventBubbleEvent -= value;  
         }  
      }  


      /// <summary>  
      /// This method is called from the script within the DOM when  
      /// the script detects an event that caused it to execute. This  
      /// event then is passed to the event method, which can then  
      /// fire other events as needed  
      /// </summary>  
      /// <param name="e">Event Object in DOM</param>  
      public void BubbleEvent(mshtml.IHTMLEventObj e)  
      {  
         // Throws NullReferenceException when nothing is subscribed. In the page script that
         // exception lands in the catch of __BubbleEvent, which then calls BubbleSpecialEvent
         // instead.
         this.EventBubbleEvent(this.Document,e);  
      }  

      /// <summary>
      /// Fallback target for __BubbleEvent when BubbleEvent throws. It raises no event, so the host
      /// never sees events that reach this path.
      /// </summary>
      public void BubbleSpecialEvent(object e)  
      {  
		 e.GetType();  
      }  

      public void Dispose(bool disposing)  
      {  
		// Nulls each script global registered through AddObject, so the page script drops its
		// reference to this sink. When disposing is false, nothing is released.
		if(disposing)  
		{  
			for(int index = 0; index < AddedObjects.Count; index++)  
			{  
				string strObject = (string)AddedObjects[index];  
				((mshtml.DispHTMLDocument)(Document)).parentWindow.execScript(strObject + " = null;", "JScript");  
			}  
		}             
      }  
      #endregion  
   } 
} 

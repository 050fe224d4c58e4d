// Stand-in for the Windows script control's interop coclass interface MSScriptControl.ScriptControl
// (msscript.ocx): declared with the control's IScriptControl interface id; its coclass is the
// stand-in ScriptControlClass. Callers only pass it on.
using System.Runtime.InteropServices;

namespace MSScriptControl
{
	/// <summary>
	/// The script control as its users name it.
	/// </summary>
	[ComImport, Guid("0E59F1D3-1FBE-11D0-8FF2-00A0D10038BC"), CoClass(typeof(ScriptControlClass))]
	public interface ScriptControl
	{
	}
}

// Connects handlers to a stand-in CoolBar control the way the runtime does on Windows, raises
// events with the values given on the command line, and prints what the handlers saw.
// Usage: mono Example.exe [new height] [drop effect]
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using ComCtl3;
using ComCtl3.Stubs;
using VBRUN;

internal static class Program
{
	private static void Main(string[] args)
	{
		// With no first argument the height is 42.5. The invariant culture means the number needs
		// a dot as its decimal point on any locale, and text that is not a number throws
		// FormatException before anything is connected.
		float height = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 42.5f;
		int effect = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 1;

		var control = new CoolBarControl();
		var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(__CoolBar_Event), typeof(ComEventInterfaceAttribute));
		var events = (__CoolBar_Event)Activator.CreateInstance(attribute.EventProvider, control);

		__CoolBar_ClickEventHandler click = () => Console.WriteLine("Click handler called");
		// The delegate is kept in a variable so that the same instance can be removed later. A
		// lambda written again would be a different delegate and would match nothing.
		events.Click += click;
		events.HeightChanged += newHeight => Console.WriteLine("HeightChanged handler got NewHeight = " + newHeight.ToString(CultureInfo.InvariantCulture));
		events.OLEDragOver += (ref DataObject data, ref int dropEffect, ref short button, ref short shift, ref float x, ref float y, ref short state) =>
		{
			Console.WriteLine("OLEDragOver handler got Effect = {0} at ({1}, {2}), state {3}; sets Effect to 0", dropEffect, x, y, state);
			dropEffect = 0;
		};
		Console.WriteLine("connection points open: {0}, sinks advised: {1}", control.OpenConnectionPoints, control.AdvisedSinks);

		control.Click();
		control.HeightChanged(height);
		DataObject dragData = null;
		short dragButton = 1, dragShift = 0, dragState = 2;
		float dragX = 10, dragY = 20;
		// Every argument travels by ref through the sink, so the handler's 0 comes back into
		// effect here whatever was given.
		control.OLEDragOver(ref dragData, ref effect, ref dragButton, ref dragShift, ref dragX, ref dragY, ref dragState);
		Console.WriteLine("the control sees Effect = {0} after OLEDragOver", effect);

		events.Click -= click;
		Console.WriteLine("Click handler removed; raising Click again");
		// Click's only handler was removed, so this prints nothing.
		control.Click();

		((IDisposable)events).Dispose();
		Console.WriteLine("provider disposed: connection points open: {0}, sinks advised: {1}", control.OpenConnectionPoints, control.AdvisedSinks);
	}
}

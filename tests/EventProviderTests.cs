/*
 * Drives the event provider from start to finish: Connect builds it from __CoolBar_Event's
 * attribute around a control, handlers log into calls, and each test raises events on the control
 * and checks the log, the by-ref values that come back, and the control's counts of open
 * connection points and advised sinks. A control whose FindConnectionPoint always throws covers a
 * failed lookup. xUnit makes a new class instance for each test, so calls starts empty every time.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ComCtl3;
using ComCtl3.Stubs;
using VBRUN;
using Xunit;

public class EventProviderTests
{
	private readonly List<string> calls = new List<string>();

	/// <summary>Creates the provider as the runtime does, from __CoolBar_Event's ComEventInterface.</summary>
	private static __CoolBar_Event Connect(object control)
	{
		var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(__CoolBar_Event), typeof(ComEventInterfaceAttribute));
		return (__CoolBar_Event)Activator.CreateInstance(attribute.EventProvider, control);
	}

	private void OnClick()
	{
		this.calls.Add("Click");
	}

	[Fact]
	public void EveryEventReachesItsOwnHandlerAndByRefValuesComeBack()
	{
		var control = new CoolBarControl();
		var events = Connect(control);
		events.Click += this.OnClick;
		events.DblClick += () => this.calls.Add("DblClick");
		events.Resize += () => this.calls.Add("Resize");
		events.HeightChanged += h => this.calls.Add("HeightChanged " + h);
		events.MouseDown += (b, s, x, y) => this.calls.Add($"MouseDown {b} {s} {x} {y}");
		events.MouseMove += (b, s, x, y) => this.calls.Add($"MouseMove {b} {s} {x} {y}");
		events.MouseUp += (b, s, x, y) => this.calls.Add($"MouseUp {b} {s} {x} {y}");
		events.OLEStartDrag += (ref DataObject data, ref int allowed) => { this.calls.Add("OLEStartDrag " + allowed); allowed = 3; };
		events.OLECompleteDrag += (ref int effect) => { this.calls.Add("OLECompleteDrag " + effect); effect = 1; };
		events.OLEGiveFeedback += (ref int effect, ref bool cursors) => { this.calls.Add($"OLEGiveFeedback {effect} {cursors}"); cursors = false; };
		events.OLESetData += (ref DataObject data, ref short format) => { this.calls.Add("OLESetData " + format); format = 15; };
		events.OLEDragDrop += (ref DataObject data, ref int effect, ref short b, ref short s, ref float x, ref float y) =>
		{
			this.calls.Add($"OLEDragDrop {effect} {b} {s} {x} {y}");
			effect = 2; b = 0; s = 4; x = 7; y = 8;
		};
		events.OLEDragOver += (ref DataObject data, ref int effect, ref short b, ref short s, ref float x, ref float y, ref short state) =>
		{
			this.calls.Add($"OLEDragOver {effect} {b} {s} {x} {y} {state}");
			effect = 0; state = 1;
		};

		control.Click();
		control.DblClick();
		control.Resize();
		control.HeightChanged(12f);
		control.MouseDown(1, 2, 3, 4);
		control.MouseMove(2, 1, 5, 6);
		control.MouseUp(4, 0, 7, 8);
		// OLEDrag passes 0 allowed effects to OLEStartDrag, whose handler sets 3, so
		// OLECompleteDrag logs 3; the 1 that handler writes stays inside OLEDrag.
		control.OLEDrag();
		// OLEGiveFeedback logs these starting values, 1 and True, and writes false into cursors,
		// which the last assert checks.
		int effect = 1;
		bool cursors = true;
		control.OLEGiveFeedback(ref effect, ref cursors);
		DataObject data = null;
		short format = 1, button = 1, shift = 0, state = 0;
		float x = 10, y = 20;
		control.OLESetData(ref data, ref format);
		// The handler logs 1 1 0 10 20 and writes 2, 0, 4, 7 and 8 back through its ref arguments,
		// which the next assert reads.
		control.OLEDragDrop(ref data, ref effect, ref button, ref shift, ref x, ref y);
		Assert.Equal((2, (short)0, (short)4, 7f, 8f), (effect, button, shift, x, y));
		// Because those values come back, OLEDragOver logs 2 0 4 7 8 0, then sets effect 0 and
		// state 1. The final assert checks both, along with format 15 from OLESetData.
		control.OLEDragOver(ref data, ref effect, ref button, ref shift, ref x, ref y, ref state);
		((IDisposable)events).Dispose();

		Assert.Equal(new[]
		{
			"Click", "DblClick", "Resize", "HeightChanged 12", "MouseDown 1 2 3 4", "MouseMove 2 1 5 6",
			"MouseUp 4 0 7 8", "OLEStartDrag 0", "OLECompleteDrag 3", "OLEGiveFeedback 1 True", "OLESetData 1",
			"OLEDragDrop 1 1 0 10 20", "OLEDragOver 2 0 4 7 8 0",
		}, this.calls);
		Assert.Equal((0, false, (short)15, (short)1), (effect, cursors, format, state));
	}

	[Fact]
	public void RemovingHandlersDropsOneSinkAtATimeAndTheLastReleasesTheConnectionPoint()
	{
		var control = new CoolBarControl();
		var events = Connect(control);
		events.Click += this.OnClick;
		// Adding the same method twice gives two sinks, so one Click logs twice.
		events.Click += this.OnClick;
		control.Click();
		Assert.Equal(2, this.calls.Count);

		// Removing one copy unadvises one sink and keeps the connection point open, so Click logs
		// only once more.
		events.Click -= this.OnClick;
		control.Click();
		Assert.Equal(3, this.calls.Count);
		Assert.Equal((1, 1), (control.OpenConnectionPoints, control.AdvisedSinks));

		// Once the last handler is gone, the connection point is released too, so both counts drop
		// to 0 and nothing is logged.
		events.Click -= this.OnClick;
		control.Click();
		Assert.Equal(3, this.calls.Count);
		Assert.Equal((0, 0), (control.OpenConnectionPoints, control.AdvisedSinks));

		// An add after a full release opens a new connection point.
		events.Click += this.OnClick;
		control.Click();
		Assert.Equal(4, this.calls.Count);
		Assert.Equal((1, 1), (control.OpenConnectionPoints, control.AdvisedSinks));
		events.Click -= this.OnClick;
	}

	[Fact]
	public void DisposeUnadvisesEverySinkAndReleasesTheConnectionPoint()
	{
		var control = new CoolBarControl();
		var events = Connect(control);
		((IDisposable)events).Dispose();
		// Disposing when no handler was ever added leaves no connection point open.
		Assert.Equal(0, control.OpenConnectionPoints);

		events = Connect(control);
		events.Click += this.OnClick;
		events.Resize += () => this.calls.Add("Resize");
		((IDisposable)events).Dispose();
		control.Click();
		control.Resize();
		Assert.Empty(this.calls);
		Assert.Equal((0, 0), (control.OpenConnectionPoints, control.AdvisedSinks));
	}

	/// <summary>
	/// Its FindConnectionPoint always fails with the same HRESULT the stub control uses for an
	/// unknown event interface, and Lookups counts the attempts.
	/// </summary>
	private sealed class ControlWithoutEvents : IConnectionPointContainer
	{
		public int Lookups;

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			this.Lookups++;
			throw new COMException("no connection", unchecked((int)0x80040200));
		}
	}

	[Fact]
	public void AddFailsWithoutTheEventInterfaceAndTriesAgainNextTime()
	{
		var control = new ControlWithoutEvents();
		var events = Connect(control);
		// Both adds throw, and the second add looks the interface up again instead of keeping the
		// first failure, so Lookups reaches 2.
		Assert.Throws<COMException>(() => events.Click += this.OnClick);
		Assert.Throws<COMException>(() => events.Click += this.OnClick);
		Assert.Equal(2, control.Lookups);
		((IDisposable)events).Dispose();
	}

	[Fact]
	public void RemovingAnUnknownHandlerChangesNothing()
	{
		var control = new CoolBarControl();
		var events = Connect(control);
		// Removing a handler before any add must neither throw nor leave an extra connection point
		// open.
		events.Click -= this.OnClick;
		events.Click += this.OnClick;
		// A newly written lambda is a different delegate from any that was added, so this removes
		// nothing.
		events.Click -= () => this.calls.Add("other");
		// OnClick was added only to Click, so removing it from DblClick leaves the Click sink in
		// place.
		events.DblClick -= this.OnClick;
		control.Click();
		Assert.Equal(new[] { "Click" }, this.calls);
		Assert.Equal((1, 1), (control.OpenConnectionPoints, control.AdvisedSinks));
		((IDisposable)events).Dispose();
	}
}

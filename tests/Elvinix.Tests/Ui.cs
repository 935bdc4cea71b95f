/*
 * Test helpers that reach into the programs' forms by reflection and catch the modal dialogs those
 * forms open. Get, Set and Call look a member up by name on the object's type and then on each
 * base type, and take either an instance or a Type, which selects static members. Dialogs runs an
 * action while a 50 ms WinForms timer inspects the open forms, records each modal one and answers
 * or closes it. Test parallelization is off so that these forms and the message loop serve one
 * test at a time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elvinix.Tests
{
	/// <summary>
	/// Drives the programs' own forms: private members by name, and modal dialogs closed by the test.
	/// </summary>
	public static class Ui
	{
		/// <summary>
		/// Static is included so that passing a Type can reach static fields, properties and
		/// methods.
		/// </summary>
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static T Get<T>(object clObj, string name)
		{
			// When clObj is itself a Type, that type is searched and a null target is used, so
			// only static members can be read.
			Type t = clObj as Type ?? clObj.GetType();
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, All);
				// At each level a field is tried before a property; the first match wins, and the
				// cast to T throws if the member holds another type.
				if (f != null) return (T)f.GetValue(clObj is Type ? null : clObj);
				PropertyInfo p = t.GetProperty(name, All);
				if (p != null) return (T)p.GetValue(clObj is Type ? null : clObj, null);
			}
			throw new MissingMemberException(name);
		}

		/// <summary>
		/// Only fields can be written; a property of the same name is not looked at and gives
		/// MissingMemberException.
		/// </summary>
		public static void Set(object clObj, string name, object value)
		{
			Type t = clObj as Type ?? clObj.GetType();
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, All);
				if (f != null) { f.SetValue(clObj is Type ? null : clObj, value); return; }
			}
			throw new MissingMemberException(name);
		}

		public static object Call(object clObj, string name, params object[] args)
		{
			Type t = clObj as Type ?? clObj.GetType();
			for (; t != null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(All))
				{
					// Overloads are told apart only by parameter count, so the first same-named
					// method with that many parameters in GetMethods order is invoked.
					if (m.Name == name && m.GetParameters().Length == args.Length)
					{
						// Unwrapping the reflection wrapper lets a test catch or assert on the
						// exception the called method itself threw.
						try { return m.Invoke(clObj is Type ? null : clObj, args); }
						catch (TargetInvocationException ex) { throw ex.InnerException; }
					}
				}
			}
			throw new MissingMethodException(name);
		}

		/// <summary>
		/// Runs clAction; every modal dialog it opens is handed to clAnswer (or closed) and its
		/// caption and text are returned.
		/// </summary>
		public static List<string> Dialogs(Action clAction, Action<Form> clAnswer = null)
		{
			List<string> clSeen = new List<string>();
			// This is the WinForms timer, so its ticks run on the UI thread and keep firing inside
			// the message loop of a modal dialog that clAction is blocked on.
			Timer clTimer = new Timer();
			clTimer.Interval = 50;
			clTimer.Tick += delegate
			{
				// The open forms are copied first because closing one during the loop changes
				// Application.OpenForms.
				foreach (Form f in new List<Form>(EnumerateForms()))
				{
					if (!f.Modal || !f.Visible) continue;
					string text = f.Text;
					foreach (Control c in f.Controls) text += "|" + c.Text;
					// Forms without a msgbox_text member add nothing; the exception is only used
					// to skip them.
					try { text += "|" + Get<string>(f, "msgbox_text"); } catch (MissingMemberException) { }
					clSeen.Add(text);
					if (clAnswer != null) clAnswer(f);
					else f.Close();
				}
			};
			clTimer.Start();
			try { clAction(); }
			finally { clTimer.Stop(); clTimer.Dispose(); }
			return clSeen;
		}

		static IEnumerable<Form> EnumerateForms()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}

		/// <summary>Pumps the message loop for the given time.</summary>
		public static void Pump(int inMs)
		{
			DateTime end = DateTime.Now.AddMilliseconds(inMs);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}
	}
}

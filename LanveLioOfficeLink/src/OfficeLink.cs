/*
 * Wraps a running Word or Excel instance in an OfficeLink<T> and exposes selection, text, range
 * and window operations on it. OfficeLinkFactory picks the concrete wrapper from the application
 * object's runtime type, and subclasses supply the abstract dispatch properties that the shared
 * methods call. Each shared operation returns a neutral value when no application is attached.
 * Otherwise it retries its COM call on COMException, and when the retries run out it either
 * rethrows the exception or returns a default. A static per-T cache keeps the last wrapper, and an
 * instance that reported quitting is never handed out again.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace LanveLio.OfficeLink {
	public static class OfficeLinkFactory {
		/// <summary>
		/// Any object that is neither a Word nor an Excel application yields null, including null
		/// itself, so callers that cast the result get null rather than an exception.
		/// </summary>
		public static Object createLink(Object obj) {
			if (obj is Microsoft.Office.Interop.Word.Application) {
				return WordLink.GetInstance(obj as Microsoft.Office.Interop.Word.Application);
			} else if (obj is Microsoft.Office.Interop.Excel.Application) {
				return ExcelLink.GetInstance(obj as Microsoft.Office.Interop.Excel.Application);
			}
			return null;
		}
	}

	public class OfficeLinkRange {
		public int Start;
		public int End;

		public OfficeLinkRange() {
			Start = 0;
			End = 0;
		}
		public OfficeLinkRange(int s, int e) {
			Start = s;
			End = e;
		}
	}

	public abstract class OfficeLink<T> : IOfficeApplication where T : class {
		public static int TrueValue = -1;
		public static int FalseValue = 0;
		/// <summary>
		/// These settings control the retry loop in every shared method. With the defaults, a call
		/// makes up to 100 attempts with a 10 ms sleep after each failure, so it gives up after
		/// about one second. ELEVATE_EXCEPTION chooses between rethrowing the last COMException and
		/// returning a default.
		/// </summary>
		public static int MAX_RETRIES = 100;
		public static int RETRY_TIMEOUT = 10;
		public static bool ELEVATE_EXCEPTION = true;

		#region Static Methods
		/// <summary>
		/// A static field in a generic class exists once per constructed type, so the Word and
		/// Excel wrappers each keep their own cached link and their own last selection text.
		/// </summary>
		protected static OfficeLink<T> lastLink = null;
		protected static string lastSelectionText = null;

		// GetActiveApplication: get an active Application object based on name.
		// If none active, return null
		protected static OfficeLink<T> GetActiveApplication(string applicationObjectName) {
			// A COM object that is not a T yields null. So does the instance last marked closed by
			// ApplicationQuitHandler, which stops a quitting application from being reattached. A
			// different instance replaces the cached wrapper, and the same instance reuses it.
			// COMException, which occurs when no instance is registered, maps to null.
			try {
				object ao = Marshal.GetActiveObject(applicationObjectName);
				T a = ao as T;
				if (a == null) {
					return null;
				} else if (lastLink != null && lastLink.closedApp == a) {
					return null;
				} else if (lastLink == null || lastLink.App != a) {
					lastLink = (OfficeLink<T>)OfficeLinkFactory.createLink(a);
				}
				return lastLink;
			} catch (COMException) {
				return null;
			} catch (NullReferenceException) {
				return null;
			}
		}


		/// <summary>
		/// When a running instance is found, the lookup has already refreshed lastLink. Otherwise,
		/// including when only the closed instance is running, a new instance is created from the
		/// ProgID and wrapped.
		/// </summary>
		protected static OfficeLink<T> StartApplication(string applicationObjectName) {
			if (GetActiveApplication(applicationObjectName) == null) {
				try {
					Type objClassType = Type.GetTypeFromProgID(applicationObjectName);
					T a = Activator.CreateInstance(objClassType) as T;
					if (lastLink == null || lastLink.App != a) {
						lastLink = (OfficeLink<T>)OfficeLinkFactory.createLink(a);
					}
				} catch (Exception e) {
					throw e;
				}
			}
			return lastLink;
		}

		public static OfficeLink<T> CreateApplication() {
			return null;
		}
		#endregion

		#region Instance Fields
		protected OfficeApps currentApplication;
		protected T app = null;
		protected T closedApp = null;
		protected string applicationName = "";
		#endregion

		#region Constructors
		protected OfficeLink() {
			currentApplication = OfficeApps.None;
		}
		protected OfficeLink(T application) {
			this.app = application;
			closedApp = null;
		}
		#endregion

		#region Methods
		#region Application Callbacks
		protected virtual void Clear() { }
		/// <summary>
		/// Subclass state is cleared first, then the instance moves to closedApp and app becomes
		/// null. After that, every shared method returns its no-application value.
		/// </summary>
		protected void ApplicationQuitHandler() {
			Clear();
			closedApp = app;
			app = null;
		}
		#endregion

		#region General Methods
		public abstract int Open(string filename);
		public abstract int NewDocument();
		public abstract int Copy();
		public abstract void Quit();

		/// <summary>
		/// A COMException from the application leads to a sleep and another attempt. The methods
		/// below follow the same retry pattern and differ only in what they return.
		/// </summary>
		public virtual bool HasSelection() {
			if (app == null) {
				return false;
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					return appSelected;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			} else {
				return false;
			}
		}
		/// <summary>
		/// The text is stored in the static lastSelectionText, which becomes the baseline for
		/// SelectionChanged. When retries fail and ELEVATE_EXCEPTION is off, this returns "" rather
		/// than null.
		/// </summary>
		public string GetSelection() {
			if (app == null) {
				return null;
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					if (appSelection == null) {
						return null;
					}
					lastSelectionText = appSelectedText;
					return lastSelectionText;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			} else {
				return "";
			}
		}

		/// <summary>
		/// Before any GetSelection call the baseline is null, so any non-null text counts as a
		/// change. This method never updates the baseline.
		/// </summary>
		public bool SelectionChanged() {
			if (app == null) {
				return false;
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					if (appSelection == null) {
						return false;
					}
					if (lastSelectionText == appSelectedText) {
						return false;
					}
					return true;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			} else {
				return false;
			}
		}
		/// <summary>
		/// Returns an empty 0..0 range, never null, when no application is attached.
		/// </summary>
		public OfficeLinkRange selectionRange() {
			if (app == null) {
				return new OfficeLinkRange();
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					return appSelectedRange;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			} else {
				return new OfficeLinkRange();
			}
		}
		public void setSelectionRange(OfficeLinkRange rng) {
			if (app == null) {
				return;
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					appSelectedRange = rng;
					return;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			}
		}
		public void AppendText(string input) {
			if (app == null) {
				return;
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					if (appSelection == null) {
						return;
					}
					appSelectedText = input;
					return;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			}
		}
		/// <summary>
		/// When the window is missing, the ApplicationException is not caught by the COMException
		/// handler. It therefore escapes on the first attempt without any retry.
		/// </summary>
		public void SwitchToApp() {
			if (app == null) {
				return;
			}
			int retries = 0;
			COMException ce;
			do {
				try {
					appVisible = true;
					int id = OfficeLinkDLLImports.FindWindow(applicationName, null);
					if (id != 0) {
						OfficeLinkDLLImports.SetForegroundWindow(id);
					} else {
						throw new ApplicationException(
							"Can't find application window to activate and bring to front.");
					}
					return;
				} catch (COMException ex) {
					ce = ex;
					if (RETRY_TIMEOUT > 0) {
						Thread.Sleep(RETRY_TIMEOUT);
					}
				}
				retries++;
			} while (retries < MAX_RETRIES);
			if (ELEVATE_EXCEPTION) {
				throw ce;
			}
		}
		#endregion
		#endregion

		#region Properties
		#region Application properties
		public OfficeApps CurrentApplication {
			get {
				return currentApplication;
			}
			set {
				currentApplication = value;
			}
		}
		protected T App {
			get {
				return app;
			}
		}
		protected T ClosedApp {
			get {
				return closedApp;
			}
		}
		#endregion
		#region Program-specific dispatch properties and methods
		/// <summary>
		/// Implementations may throw COMException, which the shared methods treat as a reason to
		/// retry.
		/// </summary>
		protected abstract object appSelection { get; }
		protected abstract bool appSelected { get; }
		protected abstract string appSelectedText { get; set; }
		protected abstract OfficeLinkRange appSelectedRange { get; set; }
		protected abstract bool appVisible { get; set; }
		public abstract int documentSelected { get; set; }
		#endregion
		#endregion
	}
}

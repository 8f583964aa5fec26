/*
 * Finds the CAD application object by reflection and defines the event argument classes that carry
 * document and command data. ApplicationAttribute marks a class with the application type to
 * create. Application.Instance scans the loaded assemblies for the first class so marked, creates
 * the type named in its attribute and caches the result in a static field. The event argument
 * classes take every value in their constructors and expose them through read-only properties, so
 * they cannot change after creation.
 */
using System;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
	//define the application class decorationtion
	[AttributeUsage(AttributeTargets.Class)]
	public class ApplicationAttribute:Attribute
	{
		/// <summary>
		/// Set only by the constructor, so the attribute always reports the type it was declared
		/// with.
		/// </summary>
		private System.Type T_CADApplication;
		public ApplicationAttribute(System.Type theAppClassType)
		{
			T_CADApplication=theAppClassType;
		}
		public System.Type CADApplication
		{
			get{return T_CADApplication;}
		}
	}

	/// <summary>
	/// The CAD application the program runs in. Instance is made on first use from the class that
	/// the CAD implementation marks with [Application(typeof(X))]: X is created once and kept.
	/// </summary>
	public sealed class Application
	{
		/// <summary>
		/// Shared by all callers. It stays null until a marked class is found.
		/// </summary>
		private static IApplication m_Instance;

		private Application()
		{
		}

		public static IApplication Instance
		{
			get
			{
				// When no marked class exists, the scan finds nothing and returns null, and every
				// later access repeats the full scan.
				if (m_Instance == null)
				{
					// Only assemblies already loaded into the current AppDomain are searched. An
					// assembly loaded later is seen only while Instance is still null.
					foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					{
						System.Type[] types;
						try
						{
							types = assembly.GetTypes();
						}
						catch (System.Reflection.ReflectionTypeLoadException e)
						{
							// When some types fail to load, e.Types still holds the ones that
							// loaded, with null in place of each failed type. That is why null
							// entries are skipped below.
							types = e.Types;
						}
						foreach (System.Type type in types)
						{
							if (type == null)
								continue;
							// inherit is false, so a subclass of a marked class does not count as
							// marked itself.
							object[] attributes = type.GetCustomAttributes(typeof(ApplicationAttribute), false);
							if (attributes.Length > 0)
							{
								// The first marked class in assembly and type order wins. The type
								// named in its attribute is created, and that type may differ from
								// the marked class. Activator.CreateInstance needs a public
								// parameterless constructor, and the cast throws
								// InvalidCastException when the created type does not implement
								// IApplication.
								m_Instance = (IApplication)Activator.CreateInstance(((ApplicationAttribute)attributes[0]).CADApplication);
								return m_Instance;
							}
						}
					}
				}
				return m_Instance;
			}
		}
	}

	public sealed class DocumentManagerEventArgs : EventArgs {
		#region Private Fields

		private IDocument m_Document;

		#endregion

		#region Constructors

		public DocumentManagerEventArgs ( IDocument theDocument )
		{
			m_Document = theDocument;
		}

		#endregion

		#region Public Properties

		public IDocument Document {
			get { return m_Document; }
		}

		#endregion
	}

	public sealed class DocumentActivationChangedEventArgs : EventArgs {
		#region Private Fields

		private bool m_NewValue;

		#endregion

		#region Constructors

		public DocumentActivationChangedEventArgs ( bool theNewValue )
		{
			m_NewValue = theNewValue;
		}

		#endregion

		#region Public Properties

		public bool NewValue {
			get { return m_NewValue; }
		}

		#endregion
	}

	/// <summary>
	/// Carries only a file name, not a document.
	/// </summary>
	public sealed class DocumentDestroyedEventArgs : EventArgs {
		#region Private Fields

		private string m_FileName;

		#endregion

		#region Constructors

		public DocumentDestroyedEventArgs ( string theFileName )
		{
			m_FileName = theFileName;
		}

		#endregion

		#region Public Properties

		public string FileName {
			get { return m_FileName; }
		}

		#endregion
	}

	public sealed class DocumentLockModeChangedEventArgs : EventArgs {
		#region Private Fields

		private DocumentLockMode m_CurrentMode;
		private IDocument m_Document;
		private string m_GlobalCommandName;
		private DocumentLockMode m_MyCurrentMode;
		private DocumentLockMode m_MyPreviousMode;

		#endregion

		#region Constructors

		/// <summary>
		/// After the document and command name come three DocumentLockMode values of the same type.
		/// The compiler cannot catch a swap, so callers must pass them in the order current,
		/// my-current, my-previous.
		/// </summary>
		public DocumentLockModeChangedEventArgs ( IDocument theDocument, string theGlobalCommandName, DocumentLockMode theCurrentMode, DocumentLockMode theMyCurrentMode, DocumentLockMode theMyPreviousMode )
		{
			m_Document = theDocument;
			m_GlobalCommandName = theGlobalCommandName;
			m_CurrentMode = theCurrentMode;
			m_MyCurrentMode = theMyCurrentMode;
			m_MyPreviousMode = theMyPreviousMode;
		}

		#endregion

		#region Public Properties

		public IDocument Document {
			get { return m_Document; }
		}

		public string GlobalCommandName {
			get { return m_GlobalCommandName; }
		}

		public DocumentLockMode CurrentMode {
			get { return m_CurrentMode; }
		}

		public DocumentLockMode MyCurrentMode {
			get { return m_MyCurrentMode; }
		}

		public DocumentLockMode MyPreviousMode {
			get { return m_MyPreviousMode; }
		}

		#endregion
	}

	public sealed class DocumentLockModeChangeVetoedEventArgs : EventArgs {
		#region Private Fields

		private IDocument m_Document;
		private string m_GlobalCommandName;

		#endregion

		#region Constructors

		public DocumentLockModeChangeVetoedEventArgs ( IDocument theDocument, string theGlobalCommandName )
		{
			m_Document = theDocument;
			m_GlobalCommandName = theGlobalCommandName;
		}

		#endregion

		#region Public Properties

		public IDocument Document {
			get { return m_Document; }
		}

		public string GlobalCommandName {
			get { return m_GlobalCommandName; }
		}

		#endregion
	}

	public sealed class DocumentLockModeWillChangeEventArgs : EventArgs {
		#region Private Fields

		private IDocument m_Document;
		private string m_GlobalCommandName;
		private DocumentLockMode m_CurrentMode;
		private DocumentLockMode m_MyCurrentMode;
		private DocumentLockMode m_MyNewMode;

		#endregion

		#region Constructors

		/// <summary>
		/// Same layout as the changed-event arguments: three modes of one type follow the document
		/// and command name, and the last one is the new mode.
		/// </summary>
		public DocumentLockModeWillChangeEventArgs ( 
			IDocument theDocument, 
			string theGlobalCommandName, 
			DocumentLockMode theCurrentMode, 
			DocumentLockMode theMyCurrentMode, 
			DocumentLockMode theMyNewMode )
		{
			m_Document = theDocument;
			m_GlobalCommandName = theGlobalCommandName;
			m_CurrentMode = theCurrentMode;
			m_MyCurrentMode = theMyCurrentMode;
			m_MyNewMode = theMyNewMode;
		}

		#endregion

		#region Public Properties

		public IDocument Document {
			get { return m_Document; }
		}

		public string GlobalCommandName {
			get { return m_GlobalCommandName; }
		}

		public DocumentLockMode CurrentMode {
			get { return m_CurrentMode; }
		}

		public DocumentLockMode MyCurrentMode {
			get { return m_MyCurrentMode; }
		}

		public DocumentLockMode MyNewMode {
			get { return m_MyNewMode; }
		}

		#endregion
	}

    public sealed class CommandEventArgs : EventArgs
    {
        #region Private Fields

        private string m_GlobalCommandName;

        #endregion

        #region Constructors

		public CommandEventArgs(string theGlobalCommandName)
		{
            m_GlobalCommandName = theGlobalCommandName;
		}

        #endregion

        #region Public Properties

        public string GlobalCommandName
        {
            get { return m_GlobalCommandName; }
        }

        #endregion
    }

    /// <summary>
    /// Same shape as CommandEventArgs but a separate type, so a handler written for one cannot be
    /// attached to an event of the other.
    /// </summary>
    public sealed class UnknownCommandEventArgs : EventArgs
    {
        #region Private Fields

        private string m_GlobalCommandName;

        #endregion

        #region Constructors

		public UnknownCommandEventArgs(string theGlobalCommandName)
		{
            m_GlobalCommandName = theGlobalCommandName;
		}

        #endregion

        #region Public Properties

        public string GlobalCommandName
        {
            get { return m_GlobalCommandName; }
        }

        #endregion
    }


}

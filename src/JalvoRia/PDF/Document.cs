/*
 * Builds and owns the object graph of one PDF document, held in a single object collection that
 * shares an internal ObjectCounter. The constructor wires the counter, collection, resource
 * manager and page tree in that order, each built on the one before, then adds the root catalog
 * and the page tree. Encryption and info objects join the collection only when set or first read.
 * Dispose releases every collected object and then the resource manager.
 */
using System;
using JalvoRia.PDF.Objects;

namespace JalvoRia.PDF
{
	// 
	//   Document
	// 
	public class Document
		: IDisposable
	{
		#region Members
		private EncryptObject			m_Encrypt;
		private InfoObject				m_Info;

		private PagesObject				m_Pages;
		private ResourceManager			m_ResourceManager;
		private PDFObjectCollection		m_Objects;
		internal ObjectCounter			ObjectCounter;
		
		#endregion	// Members

		#region Construction/Destruction

		public Document()
		{
            // The counter must exist first because the collection is built on it; it stays
            // reachable through the internal field.
            ObjectCounter	= new ObjectCounter();

            m_Objects		= new PDFObjectCollection(ObjectCounter);
			m_ResourceManager = new ResourceManager(m_Objects);
			m_Pages			= new PagesObject(m_ResourceManager, m_Objects);

			// Catalog root page.
			m_Objects.Add(new RootObject(m_Pages));
			
			// Root of all pages.
			m_Objects.Add(m_Pages);
		}

        // Release resources.
        public void Dispose()
        {
            // Release objects that own streams.
            foreach (PDFObject o in m_Objects)
            {
                o.Dispose();
            }

            m_ResourceManager.Dispose();
        }

		#endregion	// Construction/Destruction

		#region Properties

       /// <summary>
       /// PDFのバージョンを設定します。
       /// </summary>
       public string Version
       {
           set
           {
               m_Objects.Version = value; 
           }
           get
           {
               return m_Objects.Version; 
           }
       }

       public EncryptObject Encrypt
       {
           set
           {
               // Adds the object only while none is held, so assigning a second object over an
               // existing one stores it without adding it to the collection.
               if (m_Encrypt == null && value != null)
               {
                   this.Objects.Add(value);
               }
               m_Encrypt = value;
           }
           get
           {
               return m_Encrypt;
           }
       }

       public string[][] EUDCFiles
       {
           set
           {
               // Write-only; the array goes straight to the resource manager.
               m_ResourceManager.SetFontFiles(value);
           }
       }

		public InfoObject Info
		{
			get
			{
				// Created and added to the collection on first read; later reads return the same
				// object.
				if (m_Info == null)
					Objects.Add(m_Info = new InfoObject());
				return m_Info;
			}
		}

		public PagesObject Pages
		{
			get
			{
				return m_Pages;
			}
		}

		public ResourceManager	Resources
		{
			get
			{
				return m_ResourceManager;
			}
		}

		public PDFObjectCollection	Objects
		{
			get
			{
				return m_Objects;
			}
		}

		#endregion	// Properties
	}
}

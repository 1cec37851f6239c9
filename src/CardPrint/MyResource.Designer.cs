using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace CardPrint
{
	[CompilerGenerated]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class MyResource
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (CardPrint.MyResource.resourceMan == null)
				{
					ResourceManager resourceManager = new ResourceManager("CardPrint.MyResource", typeof(CardPrint.MyResource).Assembly);
					CardPrint.MyResource.resourceMan = resourceManager;
				}
				return CardPrint.MyResource.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return CardPrint.MyResource.resourceCulture;
			}
			set
			{
				CardPrint.MyResource.resourceCulture = value;
			}
		}

		internal static string DownloadFailure
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("DownloadFailure", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string DownloadFile
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("DownloadFile", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string downloadSuccess
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("downloadSuccess", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string empty
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("empty", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string FileNotExist
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("FileNotExist", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string GatewayError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("GatewayError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string IPError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("IPError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string LinesChange
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("LinesChange", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string MacError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("MacError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PressureChange
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PressureChange", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_ERROR
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_ERROR", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_INIT
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_INIT", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_PAUSE
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_PAUSE", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_PRINTING
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_PRINTING", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_READY
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_READY", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_STATUS_MAX
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_STATUS_MAX", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PRINTER_STOP
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PRINTER_STOP", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string PrinterNameError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("PrinterNameError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string SavingNameOK
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("SavingNameOK", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string SavingSettingError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("SavingSettingError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string SavingSettingOK
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("SavingSettingOK", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string SettingError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("SettingError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string SubnetError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("SubnetError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string TPHChange
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("TPHChange", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string TPHRest
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("TPHRest", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string USBNotFound
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("USBNotFound", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string writeDHCPError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("writeDHCPError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string writeGatewayError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("writeGatewayError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string writeIpError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("writeIpError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string writeMACError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("writeMACError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string writeSubnetError
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("writeSubnetError", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string XChange
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("XChange", CardPrint.MyResource.resourceCulture);
			}
		}

		internal static string YChange
		{
			get
			{
				return CardPrint.MyResource.ResourceManager.GetString("YChange", CardPrint.MyResource.resourceCulture);
			}
		}

		internal MyResource()
		{
		}
	}
}

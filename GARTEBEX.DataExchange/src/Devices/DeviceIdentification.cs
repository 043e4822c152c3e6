using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using Microsoft.Win32;

namespace GARTEBEX.DataExchange.Devices
{
  /// <summary>
  /// Class that is used to determine information about the device being synced to.
  /// </summary>
  public static class DeviceIdentification
  {
    #region Datalogger Types

    /// <summary>
    /// Unknown datalogger type.
    /// </summary>
    private const string _unknownDatalogger = "Unknown";

    /// <summary>
    /// Emulator datalogger type.
    /// </summary>
    private const string _emulatorDatalogger = "Emulator";

    /// <summary>
    /// GeoXH 2005 datalogger type.
    /// </summary>
    private const string _geoXH2005Datalogger = "GeoXH 2005";

    /// <summary>
    /// GeoXM 2005 datalogger type.
    /// </summary>
    private const string _geoXM2005Datalogger = "GeoXM 2005";

    /// <summary>
    /// GeoXT 2005 datalogger type.
    /// </summary>
    private const string _geoXT2005Datalogger = "GeoXT 2005";

    /// <summary>
    /// GeoXH 2008/3000 datalogger type.
    /// </summary>
    private const string _geoXH2008Datalogger = "GeoXH 2008/3000";

    /// <summary>
    /// GeoXM 2008/3000 datalogger type.
    /// </summary>
    private const string _geoXM2008Datalogger = "GeoXM 2008/3000";

    /// <summary>
    /// GeoXT 2008/3000 datalogger type.
    /// </summary>
    private const string _geoXT2008Datalogger = "GeoXT 2008/3000";

    /// <summary>
    /// GeoXH 6000/3500 datalogger type.
    /// </summary>
    private const string _geoXH6000Datalogger = "GeoXH 6000";

    /// <summary>
    /// GeoXT 6000/3500 datalogger type.
    /// </summary>
    private const string _geoXT6000Datalogger = "GeoXT 6000";

    /// <summary>
    /// Geo 5T datalogger type.
    /// </summary>
    private const string _geo5TDatalogger = "Geo 5T";

    /// <summary>
    /// Geo 7X datalogger type.
    /// </summary>
    private const string _geo7XDatalogger = "Geo 7X";

    /// <summary>
    /// Juno SB datalogger type.
    /// </summary>
    private const string _junoSBDatalogger = "Juno SB";

    /// <summary>
    /// Juno SC datalogger type.
    /// </summary>
    private const string _junoSCDatalogger = "Juno SC";

    /// <summary>
    /// Juno SD datalogger type.
    /// </summary>
    private const string _junoSDDatalogger = "Juno SD";

    /// <summary>
    /// Juno SA datalogger type.
    /// </summary>
    private const string _junoSADatalogger = "Juno SA";

    /// <summary>
    /// Juno 3B datalogger type.
    /// </summary>
    private const string _juno3BDatalogger = "Juno 3B";

    /// <summary>
    /// Juno 3D datalogger type.
    /// </summary>
    private const string _juno3DDatalogger = "Juno 3D";

    /// <summary>
    /// Juno 3E datalogger type.
    /// </summary>
    private const string _juno3EDatalogger = "Juno 3E";

    /// <summary>
    /// Juno 5 datalogger type.
    /// </summary>
    private const string _juno5Datalogger = "Juno 5";

    /// <summary>
    /// Juno T41 datalogger type.
    /// </summary>
    private const string _junoT41Datalogger = "Juno T41";

    /// <summary>
    /// Juno T41 Enhanced datalogger type.
    /// </summary>
    private const string _junoT41EDatalogger = "Juno T41 Enhanced";

    /// <summary>
    /// Nomad datalogger type.
    /// </summary>
    private const string _nomadDatalogger = "Nomad";

    /// <summary>
    /// Nomad 800B datalogger type.
    /// </summary>
    private const string _nomad800BDatalogger = "Nomad 800B";

    /// <summary>
    /// Nomad 1050 datalogger type.
    /// </summary>
    private const string _nomad1050Datalogger = "Nomad 1050";

    /// <summary>
    /// Recon datalogger type.
    /// </summary>
    private const string _reconDatalogger = "Recon";

    /// <summary>
    /// Recon XC datalogger type.
    /// </summary>
    private const string _reconXCDatalogger = "Recon XC";

    /// <summary>
    /// TSC3 Tablet datalogger type.
    /// </summary>
    private const string _TSC3Datalogger = "TSC3";

    #endregion

    #region Constants

    public const int METHOD_BUFFERED = 0;
    public const int FILE_ANY_ACCESS = 0;
    public const int FILE_DEVICE_HAL = 0x00000101;
    /// <summary>
    /// Packs the standard control code layout: device type in the top word, access in bits 14-15,
    /// function 2064 in bits 2-13 and method in bits 0-1.
    /// </summary>
    public const int IOCTL_HAL_GET_PRODUCT_ID = ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((2064) << 2) | (METHOD_BUFFERED);

    private enum JunoT41DeviceType
    {
      None = 0,
      Original,
      Enhanced
    };

    private enum MCSDeviceType
    {
      None = 0,
      TSC3 = 11,
      Nomad1050 = 15
    };

    #endregion

    #region Native Methods

    public static class NativeMethods
    {
      private const uint SPI_GETPLATFORMTYPE = 0x101;
      private const uint SPI_GETOEMINFO = 0x102;

      [DllImport("coredll.dll", SetLastError = true)]
      private static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf,
                                                 int nOutBufSize, ref int lpBytesReturned);

      [DllImport("coredll.dll")]
      private static extern int SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWiniIni);

      [DllImport("awclib.dll", SetLastError = true)]
      private static extern int BuiltInGPSType();

      [DllImport("awclib.dll", SetLastError = true)]
      private static extern int GetModelNumber();

      /// <summary>
      /// Retrieves a system-wide parameter.
      /// </summary>
      /// <param name="uiParam">System-wide parameter to retrieve.</param>
      /// <returns>Parameter that is requested.</returns>
      private static string GetSystemParameter(uint uiParam)
      {
        StringBuilder oPlatformString = new StringBuilder(128);
        // A zero return means failure, which becomes an exception, so callers of GetOEMInfo must
        // expect throws rather than an empty string.
        if (SystemParametersInfo(uiParam, (uint)oPlatformString.Capacity, oPlatformString, 0) == 0)
        {
          throw new ApplicationException("Failed to get system parameter");
        }
        return oPlatformString.ToString();
      }

      /// <summary>
      /// Gets the platform type of the datalogger.
      /// </summary>
      /// <returns>Platform type.</returns>
      public static string GetPlatformType()
      {
        return GetSystemParameter(SPI_GETPLATFORMTYPE);
      }

      /// <summary>
      /// Gets the OEM info of the datalogger.
      /// </summary>
      /// <returns>OEM info.</returns>
      public static string GetOEMInfo()
      {
        return GetSystemParameter(SPI_GETOEMINFO);
      }

      /// <summary>
      /// Gets the Juno T41 device type.
      /// </summary>
      /// <returns>Juno T41 device type.</returns>
      public static int GetJunoT41DeviceType()
      {
        // Catching every exception turns a missing library or entry point into 0, which the caller
        // treats as None.
        try
        {
          //This API will only return non-zero on Juno T41 device
          return BuiltInGPSType();
        }
        catch
        {
          return 0;
        }
      }

      /// <summary>
      /// Gets the MCS device type.
      /// </summary>
      /// <returns>MCS device type.</returns>
      public static int GetMCSDeviceType()
      {
        try
        {
          // Any failure yields 0 (None), leaving the OEM string as the type.
          return GetModelNumber();
        }
        catch
        {
          return 0;
        }
      }

      /// <summary>
      /// Gets the IOCTL product ID of the datalogger.
      /// </summary>
      /// <returns>IOCTL product ID.</returns>
      public static string GetIOCTLProductID()
      {
        string sIOCTLProdID = string.Empty;

        // Twenty bytes hold at most ten UTF-16 chars, including the terminator.
        byte[] oOutBuffer = new byte[20];
        int nLength = 0;

        int nOutSize = oOutBuffer.Length;

        if (KernelIoControl(DeviceIdentification.IOCTL_HAL_GET_PRODUCT_ID, IntPtr.Zero, 0, oOutBuffer, nOutSize,
                            ref nLength))
        {
          StringBuilder oProdID = new StringBuilder();
          // The buffer holds UTF-16 text, two bytes per char; stopping at nLength - 1 keeps a
          // trailing odd byte from being read as half a char.
          for (int i = 0; i < nLength - 1; i += 2)
          {
            char c = BitConverter.ToChar(oOutBuffer, i);
            if (c == 0x0)
            {
              // The first null char ends the string, even when the call reported more bytes.
              break; // read until null string
            }
            oProdID.Append(BitConverter.ToChar(oOutBuffer, i));
          }
          sIOCTLProdID = oProdID.ToString();
        }

        return sIOCTLProdID;
      }
    }

    #endregion

    #region Datalogger Type

    /// <summary>
    /// Gets the datalogger type.
    /// </summary>
    /// <returns>Datalogger type.</returns>
    public static string GetDataloggerType()
    {
      string sDataloggerType = _unknownDatalogger;

      if (IsEmulator)
      {
        sDataloggerType = _emulatorDatalogger;
      }
      else
      {
        switch (NativeMethods.GetOEMInfo())
        {
          case "Trimble GeoExplorer Series":
          case "Trimble GeoExplorer 6000 Series":
          case "Trimble Geo 7 series":
            sDataloggerType = IdentifyGeoSubType();
            break;

          case "Juno SB Handheld":
            sDataloggerType = _junoSBDatalogger;
            break;

          case "Juno SC Handheld":
            sDataloggerType = _junoSCDatalogger;
            break;

          case "Juno SD Handheld":
            sDataloggerType = _junoSDDatalogger;
            break;

          case "Juno SA Handheld":
            sDataloggerType = _junoSADatalogger;
            break;

          case "Juno 3B Handheld":
            sDataloggerType = _juno3BDatalogger;
            break;

          case "Juno 3D Handheld":
            sDataloggerType = _juno3DDatalogger;
            break;

          case "Juno 3E Handheld":
            sDataloggerType = _juno3EDatalogger;
            break;

          case "Juno 5 Series,GIS-DC Trimble Navigation Limited":
            sDataloggerType = _juno5Datalogger;
            break;

          case "Juno T41,Trimble Navigation Limited":
            // A None result matches neither case, so the type stays "Unknown".
            switch ((JunoT41DeviceType)NativeMethods.GetJunoT41DeviceType())
            {
              case JunoT41DeviceType.Original:
                sDataloggerType = _junoT41Datalogger;
                break;
              case JunoT41DeviceType.Enhanced:
                sDataloggerType = _junoT41EDatalogger;
                break;
            }
            break;

          // NOTE: Recon devices have changed their OEM string, checking here for backwards compatibility
          case "Recon,Tripod Data System":
            sDataloggerType = _reconDatalogger;
            break;

          // The newer OEM string is the bare constant, so this case must stay in step with
          // _reconDatalogger.
          case _reconDatalogger:
            sDataloggerType = _reconDatalogger;
            break;

          case _nomadDatalogger:
            sDataloggerType = IdentifyNomadSubType();
            break;

          case "TSC3,Trimble Navigation Limited":
            sDataloggerType = _TSC3Datalogger;
            break;

          // NOTE: Bug in device OS where OEM Info is not always accurate, check actual MCS device type
          // for a more accurate identification.
          default:
            // Unmatched OEM strings are returned as-is unless the model number names a TSC3 or
            // Nomad 1050, so callers may get any text here.
            sDataloggerType = NativeMethods.GetOEMInfo();
            switch ((MCSDeviceType)NativeMethods.GetMCSDeviceType())
            {
              case MCSDeviceType.TSC3:
                sDataloggerType = _TSC3Datalogger;
                break;
              case MCSDeviceType.Nomad1050:
                sDataloggerType = _nomad1050Datalogger;
                break;
            }
            break;
        }
      }

      return sDataloggerType;
    }

    /// <summary>
    /// Is this device a Juno series S device.
    /// </summary>
    /// <param name="dataloggerType">Datalogger type in question.</param>
    /// <returns>True if yes, otherwise false.</returns>
    public static bool IsJunoSeriesS(string dataloggerType)
    {
      // Prefix tests mean any future type name starting with these letters will be classed with
      // this series.
      return dataloggerType.StartsWith("Juno S");
    }

    /// <summary>
    /// Is this device a Juno series 3 device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsJunoSeries3(string dataloggerType)
    {
      return dataloggerType.StartsWith("Juno 3");
    }

    /// <summary>
    /// Is this device a Juno series 5 device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsJunoSeries5(string dataloggerType)
    {
      return dataloggerType.StartsWith(_juno5Datalogger);
    }

    /// <summary>
    /// Is this device a Juno series T41 device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsJunoSeriesT41(string dataloggerType)
    {
      return dataloggerType.StartsWith(_junoT41Datalogger);
    }

    /// <summary>
    /// Is this device a Juno T41 Original device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsJunoT41(string dataloggerType)
    {
      return dataloggerType == _junoT41Datalogger;
    }

    /// <summary>
    /// Is this device a Juno T41 Enhanced device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsJunoT41Enhanced(string dataloggerType)
    {
      return dataloggerType == _junoT41EDatalogger;
    }

    /// <summary>
    /// Is this device a Geo series device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsGeoSeries(string dataloggerType)
    {
      return dataloggerType.StartsWith("Geo");
    }

    /// <summary>
    /// Is this device a Geo 6000 series device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsGeo6000Series(string dataloggerType)
    {
      // Matches by suffix only, so "GeoXH 6000" and "GeoXT 6000" both count.
      return dataloggerType.EndsWith("6000");
    }

    /// <summary>
    /// Is this device a Geo 7 series device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsGeo7Series(string dataloggerType)
    {
      return dataloggerType.StartsWith("Geo 7");
    }

    /// <summary>
    /// Is this device a Nomad series device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsNomadSeries(string dataloggerType)
    {
      return dataloggerType.StartsWith(_nomadDatalogger);
    }

    /// <summary>
    /// Is this device a Recon series device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsReconSeries(string dataloggerType)
    {
      return dataloggerType.StartsWith(_reconDatalogger);
    }

    /// <summary>
    /// Is this device a TSC3 series tablet device.
    /// </summary>
    /// <param name="dataloggerType">The datalogger type to check</param>
    /// <returns>True if the datalogger matches the string pattern, otherwise false.</returns>
    /// <remarks>This function was added to allow for testing of the device.  Wrapping a class around the Register 
    /// is difficult to test and this provides the ability to plugin data that simulates the actual device.</remarks>
    public static bool IsTSC3(string dataloggerType)
    {
      return dataloggerType.StartsWith(_TSC3Datalogger);
    }

    #endregion

    #region OEM Info

    /// <summary>
    /// Gets the OEM info of the datalogger.
    /// </summary>
    /// <returns>OEM info.</returns>
    public static string GetOemInfo()
    {
      return NativeMethods.GetOEMInfo();
    }

    #endregion

    #region Default Receiver Port

    /// <summary>
    /// Gets the default receiver port based on the datalogger type.
    /// </summary>
    /// <returns>Receiver port.</returns>
    public static string GetDefaultReceiverPort()
    {
      return GetDefaultReceiverPort(GetDataloggerType());
    }

    /// <summary>
    /// Whether the device has a physical keyboard or not.
    /// </summary>
    public static bool HasPhysicalKeyboard
    {
      get { return IsTSC3(GetDataloggerType()); }
    }

    /// <summary>
    /// Does the device have an internal port for GPS.
    /// </summary>
    /// <param name="dataloggerType">The type of datalogger we are interested in.</param>
    /// <returns>True if yes, otherwise false.</returns>
    public static bool HasInternalReceiverPort(string dataloggerType)
    {
      // Every type not matched in GetDefaultReceiverPort falls to "COM1", so unknown devices are
      // reported as having no internal port.
      return GetDefaultReceiverPort(dataloggerType) != "COM1";
    }

    /// <summary>
    /// Gets the default receiver port based on the datalogger type.
    /// </summary>
    /// <param name="dataloggerType">Datalogger type.</param>
    /// <returns>Receiver port.</returns>
    public static string GetDefaultReceiverPort(string dataloggerType)
    {
      // Order matters: the Geo test runs first, and each prefix must not overlap a later branch.
      if (IsGeoSeries(dataloggerType))
      {
        return "COM3";
      }
      else if (IsJunoSeriesS(dataloggerType) || IsJunoSeries3(dataloggerType))
      {
        return "COM4";
      }
      else if (IsJunoSeries5(dataloggerType) || IsJunoSeriesT41(dataloggerType) || IsTSC3(dataloggerType))
      {
        return "COM2";
      }
      else if (IsNomadSeries(dataloggerType))
      {
        return "COM2";
      }

      return "COM1";
    }

    #endregion

    #region Device Name

    /// <summary>
    /// Gets the device name.
    /// </summary>
    /// <returns>Device name.</returns>
    public static string GetDeviceName()
    {
      string sDeviceName = string.Empty;

      string sRegKey = IsWindowsCE ?
                           @"HKEY_LOCAL_MACHINE\Ident" :
                           @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\ComputerName";
      string sRegValue = IsWindowsCE ? "Name" : "ComputerName";

      try
      {
        // A missing key gives null and a read error gives empty, so callers must handle both.
        sDeviceName = Registry.GetValue(sRegKey, sRegValue, string.Empty) as string;
      }
      catch (Exception) { }

      return sDeviceName;
    }

    #endregion

    #region COM Ports

    /// <summary>
    /// Gets the COM ports and their descriptive string.
    /// </summary>
    /// <returns>Name of the COM port and its description.</returns>
    public static Dictionary<string, string> GetComPorts()
    {
      // Use a dictionary so that we don't have duplicates, updates existing entries
      Dictionary<string, string> oComPortDict = new Dictionary<string, string>();

      // Add in the serial ports
      GetSerialPorts(oComPortDict);

      // Add in the bluetooth ports
      GetBluetoothPorts(oComPortDict);

      // Remove the modem ports when on a Geo device.
      if (IsGeoSeries(GetDataloggerType()))
      {
        // These ports are dropped after both sources are merged, so a Bluetooth port on one of
        // these numbers is removed too.
        oComPortDict.Remove("COM2");
        oComPortDict.Remove("COM4");
        oComPortDict.Remove("COM9");
      }

      List<KeyValuePair<string, string>> oComPortList = new List<KeyValuePair<string, string>>();
      foreach (KeyValuePair<string, string> oItem in oComPortDict)
      {
        oComPortList.Add(oItem);
      }
      // Ordering is by plain string comparison, so "COM10" sorts before "COM2".
      oComPortList = oComPortList.OrderBy(kvp => kvp.Key).ToList();

      // The dictionary is refilled in sorted order; enumeration follows insertion order only while
      // no entries have been removed, which holds for a freshly cleared one.
      oComPortDict.Clear();
      foreach (KeyValuePair<string, string> oItem in oComPortList)
      {
        oComPortDict[oItem.Key] = oItem.Value;
      }

      return oComPortDict;
    }

    /// <summary>
    /// Determines whether device is running new Windows CE kernel and
    /// can use SHA2 (Secure Hash Algorithm 2) for small files transfer.
    /// </summary>
    /// <returns>True if the device supports SHA2, false otherwise.</returns>
    public static bool IsSHA2Supported()
    {
      // Throws if the key or the "AKU" value is absent, since neither result is null-checked.
      RegistryKey oAKURegKey = Registry.LocalMachine.OpenSubKey(@"System\Versions", false);
      string sAKUVal = (string)oAKURegKey.GetValue("AKU");
      oAKURegKey.Close();
      int[] arrExpectedValue = { 0, 5, 3, 12, 39 };
      // Empty parts count as 0; a non-numeric part makes int.Parse throw.
      int[] arrCurrentValue =
        sAKUVal.Split(new[] { '.' }).Select(x => x.Length > 0 ? int.Parse(x) : 0).ToArray();
      // Pads short versions with zeros and cuts longer ones to five parts, e.g. "5.3" becomes
      // 5,3,0,0,0 and so is below the minimum.
      Array.Resize(ref arrCurrentValue, 5);

      // Compares part by part from the left; the first differing part decides, and an equal
      // version counts as supported.
      for (int i = 0; i < arrCurrentValue.Length; ++i)
      {
        if (arrCurrentValue[i] < arrExpectedValue[i])
        {
          return false;
        }
        if (arrCurrentValue[i] > arrExpectedValue[i])
        {
          return true;
        }
      }

      return true;
    }

    static private bool IsWindowsCE
    {
      get { return Environment.OSVersion.Platform == PlatformID.WinCE; }
    }

    static private bool IsEmulator
    {
      get { return IsWindowsCE && NativeMethods.GetOEMInfo() == "Microsoft DeviceEmulator"; }
    }

    /// <summary>
    /// Identifies the geo subtype.
    /// </summary>
    /// <returns>Geo subtype.</returns>
    private static string IdentifyGeoSubType()
    {
      string sGeoSubtype = _unknownDatalogger;

      // Query the registry for the product type and hardware revision number.
      // This is available on all XH and XT datalogger from 2005 and 2008/3000
      // NOTE: All XH and XT 6000 series loggers do not have these entries
      try
      {
        string sRegKey = @"HKEY_LOCAL_MACHINE\System\Receiver";
        string sProdType = Registry.GetValue(sRegKey, "ProductType", string.Empty) as string;
        string sHardware = Registry.GetValue(sRegKey, "Hardware", string.Empty) as string;

        // A value of exactly four chars fails this length test and falls through to the product ID
        // path.
        if (!string.IsNullOrEmpty(sProdType) && !string.IsNullOrEmpty(sHardware) && sHardware.Length > 4)
        {
          // The last four chars of the hardware value are read as a revision year; non-numeric
          // text throws and is swallowed below, leaving the type unknown.
          int nRevision = Int32.Parse(sHardware.Substring(sHardware.Length - 4));
          if (nRevision >= 2008)
          {
            switch (sProdType)
            {
              case "H": sGeoSubtype = _geoXH2008Datalogger; break;
              case "T": sGeoSubtype = _geoXT2008Datalogger; break;
              case "M": sGeoSubtype = _geoXM2008Datalogger; break;
            }
          }
          else
          {
            switch (sProdType)
            {
              case "H": sGeoSubtype = _geoXH2005Datalogger; break;
              case "T": sGeoSubtype = _geoXT2005Datalogger; break;
              case "M": sGeoSubtype = _geoXM2005Datalogger; break;
            }
          }
        }
      }
      catch {} // Suppress the exception that gets thrown when getting the regestry value on GeoXH/XT 6000

      if (sGeoSubtype == _unknownDatalogger)
      {
        // If the registry entries were not found, the datalogger is a 6000 series.
        // The 6000 series will be indentified by using the IOCTL product ID.
        string sProdID = NativeMethods.GetIOCTLProductID();

        // Null is returned if the IOCTL fails, this is a Geo 5T datalogger
        if (string.IsNullOrEmpty(sProdID))
        {
          sGeoSubtype = _geo5TDatalogger;
          return sGeoSubtype;
        }

        // Product IDs shorter than seven chars make Substring throw, as nothing guards this call.
        switch (sProdID.Substring(0, 7))
        {
          case "88950-0":
            sGeoSubtype = _geoXH6000Datalogger;
            break;
          case "88951-0":
            sGeoSubtype = _geoXH6000Datalogger;
            break;
          case "88952-0":
            sGeoSubtype = _geoXH6000Datalogger;
            break;
          case "88953-0":
            sGeoSubtype = _geoXH6000Datalogger;
            break;
          case "88950-2":
            sGeoSubtype = _geoXT6000Datalogger;
            break;
          case "88951-2":
            sGeoSubtype = _geoXT6000Datalogger;
            break;
          case "88952-2":
            sGeoSubtype = _geoXT6000Datalogger;
            break;
          case "88953-2":
            sGeoSubtype = _geoXT6000Datalogger;
            break;
          case "70950-0":
            sGeoSubtype = _geoXH2008Datalogger;
            break;
          case "70950-2":
            sGeoSubtype = _geoXT2008Datalogger;
            break;
          case "70950-5":
            sGeoSubtype = _geoXM2008Datalogger;
            break;
        }

        // Checked after the seven-char table, so a "88180-" prefix overrides any match made there.
        string sSubProdID = sProdID.Substring(0, 6);
        switch (sSubProdID)
        {
          case "88180-":
            sGeoSubtype = _geo7XDatalogger;
            break;
        }
      }
      return sGeoSubtype;
    }

    /// <summary>
    /// Identifies the Nomad subtype.
    /// </summary>
    /// <returns>Nomad subtype.</returns>
    private static string IdentifyNomadSubType()
    {
      try
      {
        // identify the device by retrieving Modem type from registry
        string sRegKey = @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\GPS Intermediate Driver\Drivers\Nomad";
        string sFriendlyName = Registry.GetValue(sRegKey, "FriendlyName", null) as string;
        // A missing FriendlyName is what marks the 800B model; any read error falls back to the
        // plain Nomad type.
        return (null == sFriendlyName) ? _nomad800BDatalogger : _nomadDatalogger;
      }
      catch { }

      return _nomadDatalogger;
    }

    private static void GetSerialPorts(Dictionary<string, string> comPortDict)
    {
      // Get the common serial ports
      RegistryKey oLocalMachineSubkey = Registry.LocalMachine;

      using (RegistryKey oDriverSubKeys = oLocalMachineSubkey.OpenSubKey(@"Drivers\Active", false))
      {
        // Throws if the Drivers\Active key is missing, because the opened key is used without a
        // null check.
        foreach (string sDriverSubKey in oDriverSubKeys.GetSubKeyNames())
        {
          // Open the driver key
          RegistryKey oDriverSubKey = oDriverSubKeys.OpenSubKey(sDriverSubKey, false);
          try
          {
            string sDynNamePortVal = oDriverSubKey.GetValue("Name") as string;
            // Drivers whose name lacks "COM" are skipped, so only serial port names enter the
            // dictionary.
            if (sDynNamePortVal == null || !sDynNamePortVal.Contains("COM"))
              continue;

            // remove the colon to ensure COM port is valid.
            sDynNamePortVal = sDynNamePortVal.Replace(":", "");

            // The port name is stored as its own description first so it still appears when no
            // modem friendly name is found.
            comPortDict[sDynNamePortVal] = sDynNamePortVal;

            string sDynKeyVal = oDriverSubKey.GetValue("Key") as string;
            if (sDynKeyVal == null)
              continue;

            using (RegistryKey oUnimodemSubKey = oLocalMachineSubkey.OpenSubKey(sDynKeyVal + @"\Unimodem", false))
            {
              if (oUnimodemSubKey == null)
                continue;

              string sFriendlyDevName = oUnimodemSubKey.GetValue("FriendlyName") as string;

              if (sFriendlyDevName == null)
                continue;

              comPortDict[sDynNamePortVal] = sFriendlyDevName.Replace(":", "");
            }
          }
          finally
          {
            if (oDriverSubKey != null)
              oDriverSubKey.Close();
          }
        }
      }
    }

    private static void GetBluetoothPorts(Dictionary<string, string> comPortDict)
    {
      // Get the bluetooth ports if they exist
      RegistryKey oLocalMachineSubkey = Registry.LocalMachine;
      using (RegistryKey oPortSubKeys = oLocalMachineSubkey.OpenSubKey(@"SOFTWARE\Microsoft\Bluetooth\Serial\Ports\",
                                                                       false))
      {
        if (oPortSubKeys == null)
        {
          return;
        }

        foreach (string sPortSubKey in oPortSubKeys.GetSubKeyNames())
        {
          // Open the port key
          RegistryKey oPortSubKey = oPortSubKeys.OpenSubKey(sPortSubKey, false);
          try
          {
            if (oPortSubKey == null)
            {
              continue;
            }

            // Get the COM port string
            string sDymPortVal = oPortSubKey.GetValue("Port") as string;
            if (sDymPortVal == null || !sDymPortVal.Contains("COM"))
            {
              continue;
            }

            // remove the colon to ensure COM port is valid.
            sDymPortVal = sDymPortVal.Replace(":", "");

            // save off the name and port
            comPortDict[sDymPortVal] = sDymPortVal;

            using (RegistryKey oDeviceSubKeys =
              oLocalMachineSubkey.OpenSubKey("SOFTWARE\\Microsoft\\Bluetooth\\Device\\", false))
            {
              if (oDeviceSubKeys == null)
              {
                continue;
              }

              // The device subkey is named by the port subkey without its first four chars, so
              // port key names must carry a four-char prefix.
              using (RegistryKey oDeviceSubKey = oDeviceSubKeys.OpenSubKey(sPortSubKey.Substring(4), false))
              {
                if (oDeviceSubKey == null)
                {
                  continue;
                }

                // Get the bluetooth friendly name, polar strip to 4 chars, open child key, read friendly name property

                string sDeviceName = oDeviceSubKey.GetValue("name") as string;
                if (sDeviceName != null)
                {
                  // A named device replaces the plain port name; Bluetooth entries run after
                  // serial ones, so they win for a shared port.
                  comPortDict[sDymPortVal] = sDeviceName;
                }
              }
            }
          }
          finally
          {
            if (oPortSubKey != null)
            {
              oPortSubKey.Close();
            }
          }
        }
      }
    }

    #endregion
  }
}

/*
 * Stands in as an IDevice whose every member, from file reads and writes to the FreeDiskSpace
 * getter and Cancel, throws NotSupportedException, so any sync step that reaches it ends in that
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARTEBEX.DataExchange.Models;

namespace GARTEBEX.DataExchange.Devices
{
  public class BluetoothDevice : IDevice
  {
    public Stream ReadFile(SyncFileInfo file)
    {
      throw new NotSupportedException();
    }

    public void WriteFile(SyncFileInfo file, Stream fileStream)
    {
      throw new NotSupportedException();
    }

    public void DeleteFile(SyncFileInfo file)
    {
      throw new NotSupportedException();
    }

    public void PostCleanup(SyncFileInfo file, bool writeSuccess)
    {
      throw new NotSupportedException();
    }

    public bool ValidateMD5(SyncFileInfo file)
    {
      throw new NotSupportedException();
    }

    public IEnumerable<SyncFileInfo> GetDirectories()
    {
      throw new NotSupportedException();
    }

    public IEnumerable<SyncFileInfo> GetFiles()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Even reading the free space throws, so a caller that checks space before a transfer fails
    /// here before any file call.
    /// </summary>
    public long FreeDiskSpace
    {
      get
      {
        throw new NotSupportedException();
      }
    }

    public void Cancel()
    {
      throw new NotSupportedException();
    }
  }
}

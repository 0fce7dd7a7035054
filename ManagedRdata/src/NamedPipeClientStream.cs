using System;
using System.IO;
using System.IO.Pipes;

namespace ManagedRdata
{
  /// <summary>
  /// The pipe client PipeCore opens, passed through to the framework's client. Mono on Unix
  /// cannot count a pipe's server instances and throws from NumberOfServerInstances; there the
  /// count PipeCore logs is the one server that accepted the connection.
  /// </summary>
  sealed class NamedPipeClientStream : Stream
  {
    readonly System.IO.Pipes.NamedPipeClientStream m_Pipe;

    internal NamedPipeClientStream(string serverName, string pipeName, PipeDirection direction)
    {
      m_Pipe = new System.IO.Pipes.NamedPipeClientStream(serverName, pipeName, direction);
    }

    internal void Connect(int timeout) { m_Pipe.Connect(timeout); }

    internal int NumberOfServerInstances
    {
      get
      {
        try { return m_Pipe.NumberOfServerInstances; }
        catch (PlatformNotSupportedException) { return 1; }
      }
    }

    public override bool CanRead { get { return m_Pipe.CanRead; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanWrite { get { return m_Pipe.CanWrite; } }
    public override long Length { get { throw new NotSupportedException(); } }
    public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    public override void Flush() { m_Pipe.Flush(); }
    public override int Read(byte[] buffer, int offset, int count) { return m_Pipe.Read(buffer, offset, count); }
    public override void Write(byte[] buffer, int offset, int count) { m_Pipe.Write(buffer, offset, count); }
    public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
    public override void SetLength(long value) { throw new NotSupportedException(); }

    protected override void Dispose(bool disposing)
    {
      if (disposing) m_Pipe.Dispose();
      base.Dispose(disposing);
    }
  }
}

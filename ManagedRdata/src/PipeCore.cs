/*
 * Runs a background thread that acts as the client of the local named pipe "$sb_nb_duplex$",
 * exchanging framed binary messages with the server and reporting events to Rdata. Once connected,
 * the thread repeatedly blocks to read one frame, hands registration-state and channel-info
 * messages to Rdata, then sends every NbMsgRegstate queued by SendRegstate. The queue is shared
 * between callers and the thread and is always accessed under its own lock. An IOException drops
 * the connection, clears the queue and reconnects; interruption or any other error ends the
 * thread.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Collections.Generic;
using RALMEFEN.Utils;

namespace ManagedRdata
{
  sealed class PipeCore
  {
    internal const uint RDATA_SIGNATURE = 0xFFFF0001;
    /// <summary>
    /// Counts only the header fields that come after the leading size int, because the size value
    /// measures just the bytes that follow it.
    /// </summary>
    const int MSG_HEADER_SIZE = sizeof(uint)    //m_Signature
                                + sizeof(int)   //m_SizeCopy
                                + sizeof(uint); //m_Type
    /// <summary>
    /// Codes start at 1 and run consecutively, so MAX_CODE is 9 and valid received types are 1 to
    /// 8.
    /// </summary>
    internal enum MSG_TYPE : UInt32
    {
      NBM_REGSTATE = 1,
      NBM_CHAN_INFO,
      NBM_MONITOR_CHAN_REQ,
      NBM_SOUND,
      NBM_STORAGE_INFO,
      NBM_CTI_BEGIN_RECORDIGN,
      NBM_CTI_END_RECORDIGN,
      NBM_PING_PIPE,
      MAX_CODE
    };

    internal struct SizeTypeContent
    {
      internal MSG_TYPE m_Type;
      internal int m_Size;
      internal byte[] m_Content;

      public override string ToString()
      {
        return string.Format("type = {0} size = 0x{1:X}", m_Type, m_Size);
      }
    }

    const int PIPE_CONNECTION_TIMEOUT_MS = 500;
    const int PIPE_CONNECTION_PAUSE_MS = 5000;
    const int MIN_MSG_SIZE = MSG_HEADER_SIZE;
    /// <summary>
    /// The body may be at most 128 KiB, so the size field must lie between 12 and 131084.
    /// </summary>
    const int MAX_MSG_SIZE = 128 * 1024 + MSG_HEADER_SIZE;
    const uint MIN_TYPE_CODE = (uint)MSG_TYPE.NBM_REGSTATE;
    const uint MAX_TYPE_CODE = (uint)(MSG_TYPE.MAX_CODE - 1);

    readonly ThreadClass m_Thread;
    readonly Rdata m_Rdata;
    readonly Queue<NbMsgRegstate> m_Queue = new Queue<NbMsgRegstate>();
    static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

    internal PipeCore(Rdata rdata)
    {
      Log.Debug("PipeCore ctor");
      m_Rdata = rdata;
      m_Thread = new ThreadClass(new ThreadClass.TreadFuncDelegate(MainThread));
      m_Thread.Name = "PipeCore";
      m_Thread.Start();

      Log.Debug("PipeCore ctor done");
    }

    void MainThread()
    {
      // Each pass is one connection, and the loop comes round again after an IOException to
      // reconnect.
      while (m_Thread.NeedWork)
      {
        try
        {
          Log.Information("PipeCore.MainThread started");
          using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".",
              "$sb_nb_duplex$", PipeDirection.InOut))
          {
            Log.Debug("Connecting to pipe...");
            for ( ; ; )
            {
              try
              {
                // Each attempt waits up to 500 ms, and on timeout the thread sleeps 5 s before
                // retrying, with no limit on attempts.
                pipeClient.Connect(PIPE_CONNECTION_TIMEOUT_MS);
                break;
              }
              catch (TimeoutException)
              {
                System.Threading.Thread.Sleep(PIPE_CONNECTION_PAUSE_MS);
              }
            }

            Log.Debug(String.Format("PipeCore: Connected to pipe. There are currently {0} pipe server instances open.", 
                                    pipeClient.NumberOfServerInstances));

            // Messages queued before this connection are discarded.
            lock (m_Queue)
            {
              m_Queue.Clear();
            }

            m_Rdata.OnPipeConnect();
            using (BinaryWriter writer = new BinaryWriter(pipeClient))
            using (BinaryReader reader = new BinaryReader(pipeClient))
            {
              // ExtractSizeTypeContent blocks until a frame arrives, so queued messages are
              // written only after the next incoming message, such as a ping.
              while (m_Thread.NeedWork)
              {
                SizeTypeContent ralmefen = ExtractSizeTypeContent(reader);
                if (!ShouldSkipMsg(ralmefen.m_Type))
                {
                  ExtractAndProcessMsg(ralmefen);
                } // else do nothing

                WriteQueue(writer);
              }
            }
          }
        }
        catch (System.Threading.ThreadInterruptedException)
        {
          Log.Debug("PipeCore.MainThread: exited from waiting state");
          break;   //STOP THREAD
        }
        catch (IOException ex)
        {
          Log.Debug("PipeCore.MainThread: ", ex);
          m_Rdata.OnPipeDisconnect();
          lock (m_Queue)
          {
            m_Queue.Clear();
          }
        }
        catch (Exception ex)
        {
          Log.Error("PipeCore.MainThread: ", ex);
          m_Rdata.OnPipeDisconnect();

          m_Rdata.OnStopThreadByError(ex.ToString());
          break;//TO PREVENT INFINITY LOOP
        }
      }//while loop

      Log.Information("PipeCore.MainThread stopped");
    } //MainThread

    void WriteQueue(BinaryWriter writer)
    {
      List<NbMsgRegstate> msgs = new List<NbMsgRegstate>();
      // The queue is drained into a local list under the lock, so pipe writes happen outside it
      // and SendRegstate callers are not held up by I/O.
      lock (m_Queue)
      {
        while (m_Queue.Count > 0)
        {
          msgs.Add(m_Queue.Dequeue());
        }
        m_Queue.Clear();
      }

      foreach (NbMsgRegstate msg in msgs)
      {
        byte[] body = msg.Serialize();

        // Example: a 27-byte body gives size 43. The leading field and its copy both hold 39,
        // which the receiver turns back into a 27-byte body by subtracting the 12-byte header.
        int size = body.Length
                    + sizeof(int)     //m_Size
                    + sizeof(uint)    //m_Signature
                    + sizeof(int)     //m_SizeCopy
                    + sizeof(uint);   //m_Type

        byte[] buf = new byte[size];
        Stream stream = new MemoryStream(buf);

        using (BinaryWriter localWriter = new BinaryWriter(stream))
        {
          localWriter.Write(size - sizeof(int));
          localWriter.Write(RDATA_SIGNATURE);
          localWriter.Write(size - sizeof(int));
          localWriter.Write((uint)MSG_TYPE.NBM_REGSTATE);
          localWriter.Write(body);
        }

        // The whole frame is built in memory first, written in one call and then flushed.
        writer.Write(buf);
        writer.Flush();

        Log.Debug(String.Format("Msg was sent: {0}", msg));
      }
    }

    void ExtractAndProcessMsg(SizeTypeContent ralmefen)
    {
      switch (ralmefen.m_Type)
      {
        case MSG_TYPE.NBM_REGSTATE:
          NbMsgRegstate nbregstate = new NbMsgRegstate(ralmefen.m_Content);
          m_Rdata.OnNbRegstate(nbregstate);
          break;

        case MSG_TYPE.NBM_CHAN_INFO:
          NbChanInfoMsg msg = new NbChanInfoMsg(ralmefen.m_Content);
          Log.Information(String.Format("NbChanInfoMsg {0}", msg));
          m_Rdata.OnNbChanInfo(msg);
          break;

        default:
          break;
      }
    }

    internal void Stop()
    {
      m_Thread.Interrupt();
      m_Thread.Stop();
    }

    /// <summary>
    /// Only registration-state and channel-info messages are processed; pings are dropped silently,
    /// and other types are logged and dropped.
    /// </summary>
    bool ShouldSkipMsg(MSG_TYPE msgType)
    {
      switch (msgType)
      {
        case MSG_TYPE.NBM_REGSTATE:
          return false;

        case MSG_TYPE.NBM_CHAN_INFO:
          return false;

        case MSG_TYPE.NBM_PING_PIPE:
          return true;

        default:
          Log.Debug(String.Format("Msg {0} was ignored", msgType));
          return true;
      }
    }

    SizeTypeContent ExtractSizeTypeContent(BinaryReader reader)
    {
      // The signature is checked first, then the size against its bounds and its copy, then the
      // type range. Any failure throws ApplicationException with the frame only partly consumed.
      int size = reader.ReadInt32();
      uint signature = reader.ReadUInt32();

      if (signature != (uint)RDATA_SIGNATURE)
      {
        throw new System.ApplicationException(String.Format("Wrong signature {0:X}hex", signature));
      }

      if (size < MIN_MSG_SIZE || MAX_MSG_SIZE < size)
      {
        throw new System.ApplicationException(String.Format("Wrong size {0}", size));
      }

      int size2 = reader.ReadInt32();
      if (size != size2)
      {
        throw new System.ApplicationException(String.Format("Wrong size {0} != size2 {1}", size, size2));
      }

      uint msgType = reader.ReadUInt32();
      if (msgType < MIN_TYPE_CODE || MAX_TYPE_CODE < msgType)
      {
        throw new System.ApplicationException(String.Format("Wrong type {0:X}hex", msgType));
      }

      // The body length is size minus the 12-byte header; for example, size 39 gives 27 bytes.
      int localSize = size - MSG_HEADER_SIZE;
      byte[] localContent = new byte[localSize];
      // On a pipe, Read may return fewer bytes than requested, so reading repeats until the body is
      // complete; an end of stream before that is treated here as a protocol error.
      int length = 0;
      while (length < localSize)
      {
        int chunk = reader.Read(localContent, length, localSize - length);
        if (chunk == 0)
        {
          break;
        }
        length += chunk;
      }
      if (localSize != length)
      {
        throw new System.ApplicationException(String.Format("Wrong data size {0:X}hex != {1:X}hex", localSize, length));
      }

      SizeTypeContent result;
      result.m_Size = size;
      result.m_Type = (MSG_TYPE)msgType;
      result.m_Content = localContent;

      return result;
    }

    internal void SendRegstate(NbMsgRegstate msg)
    {
      lock (m_Queue)
      {
        // Called from other threads; the message waits here until WriteQueue drains it on the pipe
        // thread.
        m_Queue.Enqueue(msg);
      }

      Log.Debug(String.Format("Msg was enqueued: {0}", msg));
    }
  }
}

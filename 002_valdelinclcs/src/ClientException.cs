using System;


namespace valdelin.clcs
{
  /// <summary>
  /// Summary description for ClientException.
  /// </summary>
  public class ClientException : Exception
  {
    /// <summary>
    /// Unique verification identifier
    /// </summary>
    private const string
      kVerifyMessageId = "Valdelin.VerificationError";
    /// <summary>
    /// Exception identifier.
    /// </summary>
    protected
      string m_exceptionId = string.Empty;
    /// <summary>
    /// Time stamp for this exception.
    /// </summary>
    protected
      DateTime m_occurredAt = DateTime.Now;
    /// <summary>
    /// Null means no trace was ever added, so StackTrace falls back to the runtime trace; once set,
    /// it replaces it.
    /// </summary>
    protected 
      string m_trace = null;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="i_text">Exception message</param>
    public ClientException(string i_text)
      : base(i_text)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="i_id">Exception id</param>
    /// <param name="i_text">Exception message</param>
    public ClientException(string i_id, string i_text)
      : base(i_text)
    {
      m_exceptionId = i_id;
    }

    /// <summary>
    /// Identifier for this exception. Each type of exception should have a
    /// unique id
    /// </summary>
    public string ExceptionId
    {
      get
      {
        return m_exceptionId;
      }
    }

    internal void AddTrace(string i_trace)
    {
      if(m_trace == null)
      {
        m_trace = string.Empty;
      }
      // Each added trace is preceded by a blank line, so the first entry also starts with two line
      // breaks.
      m_trace += "\r\n\r\n";
      m_trace += i_trace;
    }

    public override string StackTrace
    {
      get
      {
        if(m_trace != null)
        {
          return m_trace;
        }
        return base.StackTrace;
      }
    }

    /// <summary>
    /// Time stamp for this exception
    /// </summary>
    public DateTime TimeStamp
    {
      get
      {
        return m_occurredAt;
      }
    }

    /// <summary>
    /// The local time stamp is converted to UTC before it is compared with the UTC epoch.
    /// Example: 2.5 seconds past the epoch gives o_sec 2 and o_usec 500000, since
    /// one tick is 100 ns.
    /// </summary>
    public void GetEpochTime(out uint o_sec, out uint o_usec)
    {
      DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
      // Casting to uint wraps for times before 1970 or after early 2106.
      o_sec = (uint)((m_occurredAt.ToUniversalTime().Ticks - epoch.Ticks)/TimeSpan.TicksPerSecond);
      o_usec = (uint)(((m_occurredAt.ToUniversalTime().Ticks - epoch.Ticks) % TimeSpan.TicksPerSecond) / 10);
    }

    public static void Verify(bool i_assertion)
    {
      Verify(i_assertion, string.Empty);
    }

    public static void Verify(bool i_assertion, string i_fmt, params object[] i_args)
    {
      // The message is formatted only on failure, so passing arguments costs nothing when the
      // assertion holds.
      if(!i_assertion)
      {
        Verify(i_assertion, string.Format(i_fmt, i_args));
      }
    }

    public static void Verify(bool i_assertion, string i_additionalText)
    {
      System.Diagnostics.StackTrace st;

      if(!i_assertion)
      {
        ClientException x = new ClientException(kVerifyMessageId, i_additionalText);
        // Skips this frame, so the trace starts at the caller of Verify. Through the other
        // overloads, those frames stay in the trace.
        st = new System.Diagnostics.StackTrace(1, true);
        x.m_trace = st.ToString();
        throw x;
      }
    }
  }
}

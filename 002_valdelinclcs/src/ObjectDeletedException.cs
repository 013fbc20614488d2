using System;


namespace valdelin.clcs
{
  /// <summary>
  /// Exception thrown when a method is called on a deleted object.
  /// </summary>
  public class ObjectDeletedException : ClientException
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="i_text">Exception message</param>
    public ObjectDeletedException(string i_text)
      : base(i_text)
    {
    }
  }
}

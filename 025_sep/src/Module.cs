internal partial class Module
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringConstruct(std.h* self, std.h* source);
    /// <summary>
    /// Constructs an exception object in place in caller-supplied storage and returns the same
    /// pointer. It must be paired with ExceptionDestruct once the object is no longer needed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern exception* ExceptionConstruct(exception* self);
    /// <summary>
    /// Counterpart of the ExceptionConstruct overloads. It is called on storage that one of them
    /// has initialised.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ExceptionDestruct(exception* self);
    /// <summary>
    /// Counterpart of the StringConstruct overloads, for std.h storage that one of them built in
    /// place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StringDestruct(std.h* self);
    /// <summary>
    /// Returns a pointer to the string's character data. CounterSet, PairSet and StringValueGet
    /// feed it straight into _atoi64, and LogicErrorWhat hands it to its caller.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* StringCStr(std.h* self);
    /// <summary>
    /// This single-pointer delete is the release used by every vector, deque and tree helper below.
    /// A two-pointer overload further down is a managed body with no effect.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete(void* memory);
    /// <summary>
    /// Takes a raw block pointer, and by its signature matches AllocateBlock further down.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void FreeBlock(void* memory);
    /// <summary>
    /// Assigns from a character pointer. The StatValue and string-value helpers below call the
    /// other StringAssign overload, which copies between two std.h objects.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringAssign(std.h* self, sbyte* text);
    /// <summary>
    /// CRT _tzset reads the TZ environment variable and sets the runtime's time-zone globals.
    /// Local-time conversions done after it use that zone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _tzset();
    /// <summary>
    /// Win32 GetSystemTimeAsFileTime writes the current UTC time into the caller's _FILETIME. The
    /// value is a count of 100-nanosecond intervals.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void GetSystemTimeAsFileTime(_FILETIME* fileTime);
    /// <summary>
    /// ElementLoad has five overloads that read one typed element out of a message into caller
    /// storage. They cover ulong, byte, long, uint and std.h. Which overload runs depends only on
    /// the pointer type passed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ElementLoad(ixplTypedElementMessage* message, ulong* value);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ElementLoad(ixplTypedElementMessage* message, byte* value);
    /// <summary>
    /// CRT _atoi64 parses an optional sign and leading decimal digits, stopping at the first
    /// non-digit. "42" gives 42, "7x" gives 7, and text with no leading digits gives 0. The
    /// counter, pair and string-value helpers rely on this for every string-to-number conversion.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern long _atoi64(sbyte* text);
    /// <summary>
    /// The @ escapes the C# keyword so the native allocator can be named new. ReferenceVectorBuy
    /// passes it a byte count already checked against 32-bit overflow.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* @new(uint size);
    /// <summary>
    /// Raises a native C++ exception described by throwInfo. Control does not come back to the
    /// caller by a normal return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ElementLoad(ixplTypedElementMessage* message, long* value);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ElementLoad(ixplTypedElementMessage* message, uint* value);
    /// <summary>
    /// Copies one std.h into another. StringValueGet and StringValueSet pick the direction by
    /// argument order, and the target is always the first argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringAssign(std.h* self, std.h* source);
    /// <summary>
    /// Builds a string in place from a character pointer and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringConstruct(std.h* self, sbyte* text);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ElementLoad(ixplTypedElementMessage* message, std.h* value);
    /// <summary>
    /// Initialises a StatNode in place from a name string and a flag, returning the node pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatNode* NodeInit(StatNode* self, std.h* name, bool flag);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void HandleBaseDestruct(StatHandleBase* self);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StreamEnd(std.l* self);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.l* StreamBegin(std.eu* stream);
    /// <summary>
    /// ThrowLengthError, ThrowRangeError, ThrowInvalidArgument and ThrowOutOfMemory take no
    /// arguments. Callers use them as throw points, so code placed after a call should not expect
    /// to run.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowLengthError();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowRangeError();
    /// <summary>
    /// Pushes a 32-bit value into a StatFifo. The inline Fifo helpers further down only read the
    /// FIFO's type byte, status byte and count field.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void FifoUpdate(StatFifo* fifo, uint value);
    /// <summary>
    /// Allocates a cache value for the given type code. FifoCreateValue calls it with the FIFO's
    /// own type byte at offset 40.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatCacheValue* AllocCacheValue(byte valueType);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void FifoPollReset(StatFifoPoll* poll);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowInvalidArgument();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowOutOfMemory();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StreamClose(std.l* self);
    /// <summary>
    /// Constructs a named StatMutex in place. It is a separate type from boost.mutex, which is used
    /// by the scoped-lock helpers, and must be released with StatMutexDestruct.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatMutex* StatMutexConstruct(StatMutex* self, std.h* name);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StatMutexDestruct(StatMutex* self);
    /// <summary>
    /// Winsock WSAStartup must succeed before any socket call. The requested version packs the
    /// major number in the low byte and the minor in the high byte, so 0x0202 asks for 2.2. It
    /// returns 0 on success or an error code otherwise, and fills data with the details of the
    /// implementation.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int WSAStartup(ushort versionRequested, WSAData* data);
    /// <summary>
    /// Destroys a boost.mutex built by MutexConstruct. The mutex should not be held by a ScopedLock
    /// at that point.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void MutexDestruct(boost.mutex* mutex);
    /// <summary>
    /// The request predicates that return bool are marshalled as one byte (U1), matching a native
    /// one-byte bool: zero is false and anything else is true.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsOpen(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RequestReset(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsActive(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsPending(StatRequest* request);
    /// <summary>
    /// Returns the request's state as a raw int. The meaning of each value is set on the native
    /// side.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RequestGetState(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RequestGetError(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsDone(StatRequest* request);
    /// <summary>
    /// Copy-constructs an exception from source into self and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern exception* ExceptionConstruct(exception* self, exception* source);
    /// <summary>
    /// Ordering test between two strings. KeyLess forwards to it, so any tree ordered by KeyLess
    /// sorts its keys by this comparison.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool StringLess(std.h* left, std.h* right);
    /// <summary>
    /// MutexLock and MutexUnlock are the pair behind ScopedLockConstruct and ScopedLockDestruct.
    /// Each lock taken through the scoped lock is undone by exactly one unlock.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void MutexLock(boost.mutex* mutex);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void MutexUnlock(boost.mutex* mutex);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringAppend(std.h* self, std.h* source);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringAppend(std.h* self, sbyte* text);
    /// <summary>
    /// Stream state query on the ios_base part of a stream, returned as a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool StreamGood(std.ios_base* stream);
    /// <summary>
    /// Reports whether an exception is currently in flight, as a one-byte bool.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern bool UncaughtException();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.ep* StreamBufferReset(std.ep* buffer);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.ep* StreamBuffer(std.eu* stream);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StreamBufferRelease(std.ep* buffer);
    /// <summary>
    /// Constructs an engine in place from a name and returns self. It must be paired with
    /// EngineDestruct, and EngineShutdown is a separate call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatEngine* EngineConstruct(StatEngine* self, sbyte* name);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void EngineDestruct(StatEngine* self);
    /// <summary>
    /// Constructs a boost.lock_error in place, suitable as an exception object for
    /// _CxxThrowException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern boost.lock_error* LockErrorConstruct(boost.lock_error* self);
    /// <summary>
    /// This overload takes a new flag word and returns an int. The overload declared after
    /// GetNativeStatus takes only the stream.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int StreamFlags(std.ios_base* stream, int flags);
    /// <summary>
    /// The __Cxx helpers belong to the C++ runtime's exception bookkeeping.
    /// __CxxRegisterExceptionObject takes exception pointers and storage and returns an int state.
    /// __CxxUnregisterExceptionObject takes the object together with that state, so the two calls
    /// are paired and the state must be carried between them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* exceptionObject, int state);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void StreamSetState(std.eu* stream, int state, bool reraise);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool CompareInts(int* left, int* right);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int GetNativeStatus();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int StreamFlags(std.ios_base* stream);
    /// <summary>
    /// Reports a byte size as an int. It is declared next to the register call, which takes a
    /// storage pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxDetectRethrow(void* exceptionPointers);
    /// <summary>
    /// Takes exception pointers, a type pointer, an adjectives int and a buffer, and returns an
    /// int, in the shape of an exception filter result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buffer);
    /// <summary>
    /// Character count of a std.h as a 32-bit uint. It is paired with StringCharAt, which returns a
    /// pointer to the character at a position rather than a copy of it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint StringLength(std.h* self);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* StringCharAt(std.h* self, uint index);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte StreamFill(std.eu* stream);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int StreamPut(std.l* self, sbyte character);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int StreamWidth(std.ios_base* stream);
    /// <summary>
    /// CRT time with a 32-bit int timer: it returns the current calendar time in seconds and also
    /// writes it through timer when timer is not null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int time(int* timer);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void PublisherInit(StatPublisher* publisher, int value);
    /// <summary>
    /// Copy-constructs a publisher from source into self and returns self.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatPublisher* PublisherConstruct(StatPublisher* self, StatPublisher* source);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void TargetDestruct(StatTarget* target);
    /// <summary>
    /// Copy-constructs a reference. The reference-vector code below handles StatReference elements
    /// as 120-byte blocks.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatReference* ReferenceConstruct(StatReference* self, StatReference* source);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReferenceDestruct(StatReference* reference);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ResponseValueDestruct(StatResponseValue* value);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void EngineShutdown(StatEngine* engine);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ixplSleep(uint milliseconds);
    /// <summary>
    /// Takes a std.h and a character pointer and returns a std.h pointer. It is declared separately
    /// from the two StringAppend overloads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringConcat(std.h* self, sbyte* text);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern std.h* StringConstruct(std.h* self);
    /// <summary>
    /// Connects an engine to host and port under an application name. The one-byte bool result says
    /// whether the connection was made.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool EngineConnect(StatEngine* engine, sbyte* host, int port, sbyte* appName);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint ResponseGetCount(StatResponse* response, uint index);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatCacheValue* ResponseValueGetValue(StatResponseValue* value, uint index);
    /// <summary>
    /// Copies up to count references out of a request into a reference vector and returns a uint
    /// count.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint RequestCopyReferences(StatRequest* request, std.z* references, uint count);
    /// <summary>
    /// Hands a response and flags to a request along with a 64-bit timestamp, which matches the
    /// width ValueSetTimeStamp stores.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RequestSetResponses(StatRequest* request, StatResponse* response, int flags, ulong timeStamp);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void EngineReleaseHandle(StatEngine* engine, StatHandle* handle);
    /// <summary>
    /// EngineOpenHandle takes two names, and EngineCreateHandle takes the same two plus a value
    /// type code. Handles from either are handed back with EngineReleaseHandle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatHandle* EngineOpenHandle(StatEngine* engine, std.h* first, std.h* second);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatHandle* EngineCreateHandle(StatEngine* engine, std.h* first, std.h* second, byte valueType);
    /// <summary>
    /// Constructs a boost.mutex in place. ScopedLockConstruct stores a pointer to such a mutex, so
    /// the mutex must outlive every scoped lock built on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern boost.mutex* MutexConstruct(boost.mutex* mutex);
    /// <summary>
    /// Maps a value type code such as 2, 3 or 4 (returned by CounterGetType, PairGetType and
    /// StringValueGetType) to a character pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* GetTypeName(byte valueType);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatReference* ReferenceConstruct(StatReference* self);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatReference* ReferenceConstruct(StatReference* self, sbyte* name);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* AllocateBlock(uint size);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReferenceSetKey(StatReference* reference, sbyte* key, byte valueType);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReferenceSetName(StatReference* reference, sbyte* name);
    /// <summary>
    /// Exchanges the contents of two references.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReferenceSwap(StatReference* reference, StatReference* other);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatRequest* RequestConstruct(StatRequest* self, StatEngine* engine);
    /// <summary>
    /// This overload also takes an initial flags word. The other flag calls below update flags
    /// after construction.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatRequest* RequestConstruct(StatRequest* self, StatEngine* engine, uint flags);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsComplete(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsCancelled(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsPolling(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsGetPending(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestIsSubscribed(StatRequest* request);
    /// <summary>
    /// Add and remove return a one-byte bool. The plural forms declared below take a std.bm, the
    /// same type DequeDestroy and DequeEmpty work on.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestAddReference(StatRequest* request, StatReference* reference);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestRemoveReference(StatRequest* request, StatReference* reference);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestAddFlags(StatRequest* request, uint flags);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestHasReferences(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint RequestGetReferenceCount(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern uint RequestGetFlags(StatRequest* request);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestClearFlags(StatRequest* request, uint flags);
    /// <summary>
    /// Assigns source into an already constructed self and returns self. ReferenceCopyBackward uses
    /// it for every element it moves.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StatReference* ReferenceAssign(StatReference* self, StatReference* source);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestAddReferences(StatRequest* request, std.bm* references);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestRemoveReferences(StatRequest* request, std.bm* references);
    /// <summary>
    /// RequestGetReferences and RequestSetReferences exchange the request's references through a
    /// std.z, the reference vector whose header the inline helpers below read directly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestGetReferences(StatRequest* request, std.z* references);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe extern bool RequestSetReferences(StatRequest* request, std.z* references);
    /// <summary>
    /// Copies the message string stored 4 bytes into the error object into result and returns
    /// result. result goes to StringConstruct rather than StringAssign, so it is treated as
    /// unconstructed storage that the caller later releases with StringDestruct.
    /// </summary>
    public static unsafe std.h* ErrorGetMessage(ixplError* error, std.h* result)
    {
        StringConstruct(result, (std.h*)((nint)error + 4));
        return result;
    }
    /// <summary>
    /// These base StatValue members are what a plain value does. The Counter, Pair and String
    /// variants below give the typed behaviour. All of them keep a 64-bit timestamp at offset 8,
    /// and the counter and pair keep their payload at offset 16.
    /// </summary>
    public static unsafe byte ValueGetType(StatValue* self)
    {
        return li;
    }
    /// <summary>
    /// A plain value ignores a counter assignment, so nothing changes.
    /// </summary>
    public static unsafe void ValueSet(StatValue* self, StatCounter64* counter)
    {
    }
    public static unsafe void ValueGet(StatValue* self, long* iValue)
    {
        *iValue = lh;
    }
    /// <summary>
    /// A plain value ignores an integer assignment too.
    /// </summary>
    public static unsafe void ValueSet(StatValue* self, long iValue)
    {
    }
    /// <summary>
    /// Writes into the caller's string and leaves self untouched.
    /// </summary>
    public static unsafe void ValueGet(StatValue* self, std.h* sValue)
    {
        StringAssign(sValue, lg);
    }
    /// <summary>
    /// A plain value ignores a string assignment as well.
    /// </summary>
    public static unsafe void ValueSet(StatValue* self, std.h* sValue)
    {
    }
    /// <summary>
    /// The base value has no weight field, so the weight is always 1 no matter what ValueSetWeight
    /// was given.
    /// </summary>
    public static unsafe uint ValueGetWeight(StatValue* self)
    {
        return 1u;
    }
    /// <summary>
    /// Accepts and discards the weight. PairSetWeight is the variant that stores one.
    /// </summary>
    public static unsafe void ValueSetWeight(StatValue* self, uint dwWeight)
    {
    }
    /// <summary>
    /// The timestamp lives at offset 8 as a signed 64-bit field. Reading it as ulong keeps the
    /// bits, so a stored -1 comes back as 18446744073709551615.
    /// </summary>
    public static unsafe ulong ValueGetTimeStamp(StatValue* self)
    {
        return (ulong)(*(long*)((nint)self + 8));
    }
    /// <summary>
    /// Stores the ulong bit for bit into the signed field at offset 8, so ValueGetTimeStamp returns
    /// exactly what was written.
    /// </summary>
    public static unsafe void ValueSetTimeStamp(StatValue* self, ulong timeStamp)
    {
        *(long*)((nint)self + 8) = (long)timeStamp;
    }
    /// <summary>
    /// Counters report type code 2. That code is what AllocCacheValue and GetTypeName receive for
    /// this kind.
    /// </summary>
    public static unsafe byte CounterGetType(StatValueCounter* self)
    {
        return 2;
    }
    /// <summary>
    /// Copies only the first 8 bytes of the StatCounter64 into the counter's value at offset 16.
    /// Any further fields of the counter are ignored here; PairSet reads the next 8 bytes as a
    /// weight.
    /// </summary>
    public static unsafe void CounterSet(StatValueCounter* self, StatCounter64* counter)
    {
        *(long*)((nint)self + 16) = *(long*)counter;
    }
    /// <summary>
    /// Reads the 64-bit value at offset 16 unchanged.
    /// </summary>
    public static unsafe void CounterGet(StatValueCounter* self, long* iValue)
    {
        *iValue = *(long*)((nint)self + 16);
    }
    /// <summary>
    /// Overwrites the 64-bit value at offset 16.
    /// </summary>
    public static unsafe void CounterSet(StatValueCounter* self, long iValue)
    {
        *(long*)((nint)self + 16) = iValue;
    }
    /// <summary>
    /// Parses the string with _atoi64 and stores the result at offset 16. "150" stores 150, and
    /// "abc" stores 0, so unparsable text silently becomes zero rather than failing.
    /// </summary>
    public static unsafe void CounterSet(StatValueCounter* self, std.h* sValue)
    {
        *(long*)((nint)self + 16) = _atoi64(StringCStr(sValue));
    }
    /// <summary>
    /// Clear writes a different source into offset 16 than CounterReset does, and it always reports
    /// true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool CounterClear(StatValueCounter* self)
    {
        *(long*)((nint)self + 16) = lh;
        return true;
    }
    /// <summary>
    /// Reset writes its own value into offset 16 and returns nothing.
    /// </summary>
    public static unsafe void CounterReset(StatValueCounter* self)
    {
        *(long*)((nint)self + 16) = le;
    }
    /// <summary>
    /// Pairs report type code 3.
    /// </summary>
    public static unsafe byte PairGetType(StatValuePair* self)
    {
        return 3;
    }
    /// <summary>
    /// Takes the value from the counter's first 8 bytes and the weight from its next 8 bytes. The
    /// weight is cut to its low 32 bits, so a weight of 0x100000005 becomes 5.
    /// </summary>
    public static unsafe void PairSet(StatValuePair* self, StatCounter64* counter)
    {
        *(long*)((nint)self + 16) = *(long*)counter;
        *(uint*)((nint)self + 24) = (uint)(*(long*)((nint)counter + 8));
    }
    /// <summary>
    /// Same offset-16 layout as the counter, so a pair read as a long returns only the value and
    /// never the weight.
    /// </summary>
    public static unsafe void PairGet(StatValuePair* self, long* iValue)
    {
        *iValue = *(long*)((nint)self + 16);
    }
    /// <summary>
    /// Only the value changes, and the weight at offset 24 stays as it was.
    /// </summary>
    public static unsafe void PairSet(StatValuePair* self, long iValue)
    {
        *(long*)((nint)self + 16) = iValue;
    }
    /// <summary>
    /// Same _atoi64 rule as CounterSet: leading digits are kept and anything unparsable becomes 0.
    /// The weight is left alone.
    /// </summary>
    public static unsafe void PairSet(StatValuePair* self, std.h* sValue)
    {
        *(long*)((nint)self + 16) = _atoi64(StringCStr(sValue));
    }
    /// <summary>
    /// The weight is stored as an int at offset 24 and returned reinterpreted as uint. A weight of
    /// 3000000000 is held as a negative int yet read back as 3000000000.
    /// </summary>
    public static unsafe uint PairGetWeight(StatValuePair* self)
    {
        return (uint)(*(int*)((nint)self + 24));
    }
    /// <summary>
    /// Stores the weight bit for bit, so any uint round-trips through PairGetWeight.
    /// </summary>
    public static unsafe void PairSetWeight(StatValuePair* self, uint dwWeight)
    {
        *(int*)((nint)self + 24) = (int)dwWeight;
    }
    /// <summary>
    /// Resets both the value and the weight and always reports true. The weight uses the same
    /// source as PairReset, while the value uses the same source as CounterClear.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool PairClear(StatValuePair* self)
    {
        *(long*)((nint)self + 16) = lh;
        *(int*)((nint)self + 24) = (int)ld;
        return true;
    }
    /// <summary>
    /// Mirrors CounterReset for the value at offset 16 and also rewrites the weight at offset 24.
    /// </summary>
    public static unsafe void PairReset(StatValuePair* self)
    {
        *(long*)((nint)self + 16) = le;
        *(int*)((nint)self + 24) = (int)ld;
    }
    /// <summary>
    /// String values report type code 4.
    /// </summary>
    public static unsafe byte StringValueGetType(StatValueString* self)
    {
        return 4;
    }
    /// <summary>
    /// The std.h held at offset 16 is copied into the caller's string. Self is the source here
    /// because it is the second argument.
    /// </summary>
    public static unsafe void StringValueGet(StatValueString* self, std.h* sValue)
    {
        StringAssign(sValue, (std.h*)((nint)self + 16));
    }
    /// <summary>
    /// The caller's string is copied into the field at offset 16, replacing the previous text.
    /// </summary>
    public static unsafe void StringValueSet(StatValueString* self, std.h* sValue)
    {
        StringAssign((std.h*)((nint)self + 16), sValue);
    }
    /// <summary>
    /// Numeric read of a string value via _atoi64. "2048 bytes" gives 2048 and an empty or
    /// non-numeric string gives 0.
    /// </summary>
    public static unsafe void StringValueGet(StatValueString* self, long* iValue)
    {
        *iValue = _atoi64(StringCStr((std.h*)((nint)self + 16)));
    }
    /// <summary>
    /// Clear and Reset assign the same source into the string field. They differ only in that Clear
    /// reports true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool StringValueClear(StatValueString* self)
    {
        StringAssign((std.h*)((nint)self + 16), lg);
        return true;
    }
    public static unsafe void StringValueReset(StatValueString* self)
    {
        StringAssign((std.h*)((nint)self + 16), lg);
    }
    /// <summary>
    /// A publisher value has nothing to clear here, so the call reports true without touching self.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool PublisherValueClear(StatValuePublisher* self)
    {
        return true;
    }
    /// <summary>
    /// Stores the run time as a 32-bit int at offset 224 of the engine. Values above int.MaxValue
    /// keep their bits.
    /// </summary>
    public static unsafe void EngineSetRunTime(StatEngine* self, uint dwRunTime)
    {
        *(int*)((nint)self + 224) = (int)dwRunTime;
    }
    /// <summary>
    /// Tests bit 2 of the status byte at offset 41 and returns true when that bit is clear. With
    /// 0x03 the shift gives 0, the complement's low bit is 1, and the result is true. With 0x04 the
    /// shift gives 1 and the result is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool FifoIsActive(StatFifo* self)
    {
        return (~(*(byte*)((nint)self + 41) >> 2) & 1) != 0;
    }
    /// <summary>
    /// Any nonzero int at offset 48 counts as having data. Only zero means empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool FifoHasData(StatFifo* self)
    {
        return *(int*)((nint)self + 48) != 0;
    }
    /// <summary>
    /// The FIFO's value type code sits in the byte at offset 40, in the same code space as the
    /// GetType methods above.
    /// </summary>
    public static unsafe byte FifoGetType(StatFifo* self)
    {
        return *(byte*)((nint)self + 40);
    }
    /// <summary>
    /// Allocates a cache value whose type matches the FIFO's own type byte and returns it cast to
    /// StatValue. The caller owns the result.
    /// </summary>
    public static unsafe StatValue* FifoCreateValue(StatFifo* self)
    {
        return (StatValue*)AllocCacheValue(*(byte*)((nint)self + 40));
    }
    /// <summary>
    /// Sets the int at offset 40 to zero and tidies the byte vector embedded at offset 44. That
    /// order leaves the count at zero before the storage is released.
    /// </summary>
    public static unsafe void ResponseClear(StatResponse* self)
    {
        *(int*)((nint)self + 40) = 0;
        ByteVectorTidy((std.bd*)((nint)self + 44));
    }
    /// <summary>
    /// The 32-bit slot at offset 320 of the extension object holds a GCHandle to the managed proxy.
    /// This callback resolves it inline, the same way GetProxy does for the state-change callback.
    /// </summary>
    public static unsafe void ExtOnStatResponse(valdelin.sep.StatEngineProxy.StatEngineExt* self, StatRequest* pRequest)
    {
        // The slot is read as a 32-bit int, so this layout only holds a handle when pointers are
        // 32 bits wide.
        System.IntPtr handlePointer = new System.IntPtr(*(int*)((nint)self + 320));
        // Converting an IntPtr of zero to a GCHandle throws InvalidOperationException. The slot
        // must therefore be filled before the native side can raise either callback.
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        ((valdelin.sep.StatEngineProxy)handle.Target).EventStatResponse(pRequest);
    }
    /// <summary>
    /// Same handle slot as ExtOnStatResponse, passed to GetProxy as a pointer. Both callbacks reach
    /// the same proxy object.
    /// </summary>
    public static unsafe void ExtOnRequestStateChange(valdelin.sep.StatEngineProxy.StatEngineExt* self, StatRequest* pRequest)
    {
        GetProxy((cb*)((nint)self + 320)).EventRequestStateChange(pRequest);
    }
    /// <summary>
    /// Runs pj over the vector and then frees the buffer whose pointer is at offset 4. Only that
    /// pointer slot is zeroed afterwards. StringVectorTidy has the identical body.
    /// </summary>
    public static unsafe void StringVectorDestroy(std.aw* self)
    {
        pj(self);
        delete(*(void**)((nint)self + 4));
        *(int*)((nint)self + 4) = 0;
    }
    /// <summary>
    /// The reference vector header keeps first, last and end pointers at offsets 4, 8 and 12.
    /// Elements are 120 bytes each. self itself is passed on to qw reinterpreted as std.ba*.
    /// </summary>
    public static unsafe void ReferenceVectorDestroy(std.z* self)
    {
        StatReference* first = *(StatReference**)((nint)self + 4);
        // A null first pointer means nothing was ever allocated, so neither qw nor delete runs.
        if (first != null)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            // qw runs over the live range from first up to last. The spare capacity up to end is
            // not part of that range.
            qw(first, *(StatReference**)((nint)self + 8), (std.ba*)self, tag);
            // The buffer is freed only after qw has walked the elements in it, since qw reads that
            // memory.
            delete(*(void**)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    /// <summary>
    /// The element count is the byte distance from first to last divided by the 120-byte element
    /// size. With first at 0x1000 and last at 0x1168 the distance is 360, so the count is 3. A null
    /// first gives 0 without reading last.
    /// </summary>
    public static unsafe uint ReferenceVectorSize(std.z* self)
    {
        uint first = (uint)(*(int*)((nint)self + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            // The division is exact as long as last stays a whole number of elements past first,
            // which ReferenceVectorBuy and the fill and move helpers maintain.
            count = (*(int*)((nint)self + 8) - (int)first) / 120;
        }
        return (uint)count;
    }
    /// <summary>
    /// Frees the byte buffer only when its pointer is non-null, then zeroes all three header
    /// pointers so the vector reads as empty. Calling it twice therefore frees nothing the second
    /// time.
    /// </summary>
    public static unsafe void ByteVectorDestroy(std.bd* self)
    {
        void* buffer = *(void**)((nint)self + 4);
        if (buffer != null)
        {
            delete(buffer);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    /// <summary>
    /// Same null check and header reset as ByteVectorDestroy, applied to the value vector. A second
    /// call frees nothing.
    /// </summary>
    public static unsafe void ValueVectorDestroy(std.bk* self)
    {
        void* buffer = *(void**)((nint)self + 4);
        if (buffer != null)
        {
            delete(buffer);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    /// <summary>
    /// Turns the 32-bit int that self points at back into a GCHandle and returns its target as the
    /// proxy. A zero slot throws on conversion, and a target of another type throws on the cast.
    /// </summary>
    public static unsafe valdelin.sep.StatEngineProxy GetProxy(cb* self)
    {
        System.IntPtr handlePointer = new System.IntPtr(*(int*)self);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (valdelin.sep.StatEngineProxy)handle.Target;
    }
    /// <summary>
    /// The scoped lock stores the mutex pointer at offset 0 and an owns flag byte at offset 4. The
    /// flag is cleared first so that a lock built with initially_locked false releases nothing when
    /// destroyed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe boost.detail.thread.ap* ScopedLockConstruct(boost.detail.thread.ap* self, boost.mutex* mx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool initially_locked)
    {
        *(boost.mutex**)self = mx;
        *(sbyte*)((nint)self + 4) = 0;
        // The flag is set only after MutexLock returns. If locking throws, the flag stays 0 and
        // ScopedLockDestruct will not unlock a mutex it never acquired.
        if (initially_locked)
        {
            MutexLock(mx);
            *(sbyte*)((nint)self + 4) = 1;
        }
        return self;
    }
    /// <summary>
    /// Unlocks only when the owns flag is set, then clears it. A second destruct call, or one on a
    /// lock built unlocked, does nothing.
    /// </summary>
    public static unsafe void ScopedLockDestruct(boost.detail.thread.ap* self)
    {
        if (*(byte*)((nint)self + 4) != 0)
        {
            MutexUnlock(*(boost.mutex**)self);
            *(sbyte*)((nint)self + 4) = 0;
        }
    }
    /// <summary>
    /// Same steps as StringVectorDestroy: pj over the vector, free the buffer at offset 4, then
    /// zero only that pointer slot.
    /// </summary>
    public static unsafe void StringVectorTidy(std.aw* self)
    {
        pj(self);
        delete(*(void**)((nint)self + 4));
        *(int*)((nint)self + 4) = 0;
    }
    /// <summary>
    /// Sets up a reference vector with room for _Capacity 120-byte elements. It returns false for
    /// zero capacity, leaving the header all null, and true once a buffer is in place.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool ReferenceVectorBuy(std.z* self, uint _Capacity)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        // Zero capacity allocates nothing. The header stays null, so ReferenceVectorSize and
        // ReferenceVectorEmpty read it as empty.
        if (_Capacity == 0u)
        {
            return false;
        }
        // 35791394 is the largest count whose size in bytes fits in 32 bits: 35791394 × 120 =
        // 4294967280, while one more element gives 4294967400, past uint's 4294967295. Larger
        // counts go to qe before the multiplication.
        if (35791394u < _Capacity)
        {
            qe(self);
        }
        // With a capacity of 3 the byte count is 360. first and last both point at the new buffer,
        // and end points 360 bytes past it.
        uint byteCount = _Capacity * 120u;
        // first and last are both set to the buffer start, so a freshly bought vector has size 0
        // and its full capacity spare.
        byte* buffer = (byte*)@new(byteCount);
        *(byte**)((nint)self + 4) = buffer;
        *(byte**)((nint)self + 8) = buffer;
        *(byte**)((nint)self + 12) = buffer + byteCount;
        return true;
    }
    /// <summary>
    /// Same steps as ReferenceVectorDestroy: qw over the live range and free the buffer when first
    /// is non-null, then zero all three header pointers in either case.
    /// </summary>
    public static unsafe void ReferenceVectorTidy(std.z* self)
    {
        StatReference* first = *(StatReference**)((nint)self + 4);
        if (first != null)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            qw(first, *(StatReference**)((nint)self + 8), (std.ba*)self, tag);
            delete(*(void**)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    /// <summary>
    /// Same null-checked free and three-slot reset as ByteVectorDestroy.
    /// </summary>
    public static unsafe void ByteVectorTidy(std.bd* self)
    {
        void* buffer = *(void**)((nint)self + 4);
        if (buffer != null)
        {
            delete(buffer);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }
    /// <summary>
    /// The comparator object itself carries no state and is ignored. Ordering comes entirely from
    /// StringLess on the two keys.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool KeyLess(std.cd* self, std.h* _Left, std.h* _Right)
    {
        return StringLess(_Left, _Right);
    }
    /// <summary>
    /// Passes the half-open range from _First up to _Last to qw with self as the std.ba argument.
    /// Buffer and header are left alone, so the caller adjusts last afterwards.
    /// </summary>
    public static unsafe void ReferenceVectorDestroyRange(std.z* self, StatReference* _First, StatReference* _Last)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        qw(_First, _Last, (std.ba*)self, tag);
    }
    /// <summary>
    /// Erases a subtree, recursing into the child pointer at offset 8 and following the pointer at
    /// offset 0 in a loop. Recursion depth is therefore bounded by one direction of the tree only.
    /// </summary>
    public static unsafe void TreeErase(std.aj* self, std.ce._Node* _Rootnode)
    {
        std.ce._Node* node = _Rootnode;
        // A nonzero byte at offset 69 marks a node that ends the walk and is never freed. Passing
        // such a node returns at once.
        while (*(sbyte*)((nint)node + 69) == 0)
        {
            // The subtree at offset 8 is erased completely before this node is released, because
            // its pointer is read from the node's memory.
            TreeErase(self, *(std.ce._Node**)((nint)node + 8));
            // The offset-0 pointer is saved before delete, since the node's memory cannot be read
            // after it is freed.
            std.ce._Node* next = *(std.ce._Node**)node;
            // qv is called on the node before delete frees its memory.
            qv(node);
            delete((void*)node);
            node = next;
        }
    }
    /// <summary>
    /// The message string sits at offset 12 of the logic_error. The returned pointer comes from
    /// StringCStr on that member, and no copy is made here.
    /// </summary>
    public static unsafe sbyte* LogicErrorWhat(std.logic_error* self)
    {
        return StringCStr((std.h*)((nint)self + 12));
    }
    /// <summary>
    /// This two-pointer overload has an empty body. Calling it releases nothing, unlike the
    /// single-pointer extern delete.
    /// </summary>
    public static unsafe void delete(void* memory, void* place)
    {
    }
    /// <summary>
    /// Same 120-byte size arithmetic as ReferenceVectorSize, reduced to a test for zero. A null
    /// first reports empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool ReferenceVectorEmpty(std.z* self)
    {
        uint first = (uint)(*(int*)((nint)self + 4));
        int count;
        if (first == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)self + 8) - (int)first) / 120;
        }
        return count == 0;
    }
    /// <summary>
    /// Runs ru over the deque, frees the pointer at offset 4 and zeroes that slot. The int at
    /// offset 8 that DequeEmpty reads is not touched here.
    /// </summary>
    public static unsafe void DequeDestroy(std.bm* self)
    {
        ru(self);
        delete(*(void**)((nint)self + 4));
        *(int*)((nint)self + 4) = 0;
    }
    /// <summary>
    /// Emptiness is read directly from the int at offset 8. Zero means empty and any other value
    /// means the deque holds items.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool DequeEmpty(std.bm* self)
    {
        return *(int*)((nint)self + 8) == 0;
    }
    /// <summary>
    /// rx fills _Count elements starting at _Ptr from _Val. The return is the address just past the
    /// filled block: _Ptr plus _Count × 120, so 4 elements at 0x2000 return 0x21E0.
    /// </summary>
    public static unsafe StatReference* ReferenceVectorFill(std.z* self, StatReference* _Ptr, uint _Count, StatReference* _Val)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        rx(_Ptr, _Count, _Val, (std.ba*)self, tag);
        return (StatReference*)((int)(_Count * 120u) + (nint)_Ptr);
    }
    /// <summary>
    /// Forwards the source range, the destination and self as std.ba to rz, and returns whatever
    /// end pointer rz yields.
    /// </summary>
    public static unsafe StatReference* ReferenceVectorMove(std.z* self, StatReference* _First, StatReference* _Last, StatReference* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
        return rz(_First, _Last, _Ptr, (std.ba*)self, tag);
    }
    /// <summary>
    /// Copies the source range in 120-byte steps from its last element back to its first. Because
    /// each element is read before anything lower is written, the ranges may overlap when the
    /// destination lies later in memory.
    /// </summary>
    public static unsafe StatReference* ReferenceCopyBackward(StatReference* _First, StatReference* _Last, StatReference* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        // An empty range copies nothing and returns _Dest unchanged.
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                // Both pointers step back one element before assigning. With two elements, _First
                // = F, _Last = F + 240 and _Dest = D, the loop assigns D − 120 from F + 120, then
                // D − 240 from F.
                _Last = (StatReference*)((nint)_Last - 120);
                _Dest = (StatReference*)((nint)_Dest - 120);
                // ReferenceAssign is used rather than a byte copy, so every destination slot must
                // already hold a constructed reference.
                ReferenceAssign(_Dest, _Last);
            } while ((nint)_Last != (nint)_First);
        }
        // Returns the start of the filled destination block, D − 240 in the two-element example,
        // which is the new first element there.
        return _Dest;
    }
}

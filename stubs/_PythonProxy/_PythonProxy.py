# Stand-in for the native _PythonProxy extension of the RendaBex module (019_RendaBex): the
# module hands it the address of its CppCall callback (SetPythonCallback), CppCall passes each
# request tuple to that callback, and CallbackOnCommandStack hands command stack actions to the
# callable Python registered with SetCommandStackCallback.
import ctypes

_cppCall = None
_onCommandStack = None


def SetPythonCallback(address):
    global _cppCall
    # PYFUNCTYPE keeps the interpreter lock held while the module serves the request.
    _cppCall = ctypes.PYFUNCTYPE(ctypes.c_void_p, ctypes.py_object)(address)


def CppCall(*args):
    # The result is read as a borrowed object: the module returns None, True and False without
    # a reference of their own.
    return ctypes.cast(_cppCall(args), ctypes.py_object).value


def SetCommandStackCallback(callback):
    global _onCommandStack
    _onCommandStack = callback


def CallbackOnCommandStack(action):
    if _onCommandStack is not None:
        _onCommandStack(action)

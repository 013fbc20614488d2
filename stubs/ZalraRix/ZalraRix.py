# Stand-in for the host Python application "ZalraRix" that the RendaBex module (ZalraRixWrapper)
# runs: it answers the module's calls and reaches the framework through _PythonProxy.CppCall.
# On Ready it adds a "Close" command on a toolbar and a node to the framework's tree; clicking
# the command closes the framework.
import _PythonProxy

# eActionType of 019_RendaBex
kMethod, kGetProperty, kSetProperty, kLoadDll, kNew = range(5)


def log(text):
    print("ZalraRix: " + text, flush=True)


class aptGCHandle(object):
    """A .NET object, by the GCHandle number the module hands out for it."""

    def __init__(self, handle):
        self.handle = handle

    def call(self, method, *args):
        return _PythonProxy.CppCall(self, kMethod, method, *args)

    def get(self, name):
        return _PythonProxy.CppCall(self, kGetProperty, name)

    def set(self, name, value):
        return _PythonProxy.CppCall(self, kSetProperty, name, value)


class Framework(aptGCHandle):
    """The framework; the module has it wrap each window a mode is loaded into."""

    def __init__(self, handle):
        aptGCHandle.__init__(self, handle)
        self.call("SetWrapperObj", self)

    def CreateGuiForm(self, handle):
        form = aptGCHandle(handle)
        form.call("SetWrapperObj", form)


class ZalraRixApp(object):

    def __init__(self, frameworkHandle):
        self.framework = Framework(frameworkHandle)
        self.windows = {}
        log("created")

    def run(self):
        pass

    def Ready(self):
        log("Ready")
        self.framework.set("Caption", "ZalraRix")
        commands = aptGCHandle(self.framework.call("GetCommandManager"))
        command = aptGCHandle(commands.call("CreateCommand", "ZalraRix.Command.Close"))
        command.set("Text", "Close")
        command.call("SetOnCommand", self.OnClose)
        aptGCHandle(commands.call("GetToolBar", "ZalraRix")).call("Add", command)

        tree = aptGCHandle(self.framework.call("GetTreeControl"))
        node = aptGCHandle(aptGCHandle(tree.get("Nodes")).call("AddChild", "ZalraRix.Node"))
        node.set("Text", "ZalraRix node")
        log("added command ZalraRix.Command.Close and node ZalraRix.Node")

    def OnClose(self):
        log("command Close")
        self.framework.call("Exit")

    def BeforeModeLoaded(self, form, mode):
        log("BeforeModeLoaded " + mode)

    def AfterModeLoaded(self, form, mode):
        log("AfterModeLoaded " + mode)

    def OnBeforCommandClicked(self):
        log("OnBeforCommandClicked")

    def OnMessage(self, args):
        log("OnMessage " + repr(args))

    def setParent(self, window, panelId):
        self.windows[panelId] = window

    def OnPreExit(self):
        log("OnPreExit")
        return 1

    def OnExit(self):
        log("OnExit")

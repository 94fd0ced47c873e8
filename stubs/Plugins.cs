// Stand-in for the Android plug-ins' namespaces that the scripts name and call nothing in.
namespace DeadMosquito.AndroidGoodies { }
namespace DeadMosquito.AndroidGoodies.Internal { }
namespace DeadMosquito.AndroidGoodies.Sharing { }
namespace DeadMosquito.AndroidGoodies.AndroidAdMob { }
namespace NativeMobilePopups { }

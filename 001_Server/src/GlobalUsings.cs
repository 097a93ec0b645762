// CommandWaitingType lives in the shared server API (JewleryInsertButtons names it as
// Braredex.Vikings.Server.API.CommandWaitingType), while most of its users name it unqualified
// without importing that namespace. This alias makes the short name work in every client file.
global using CommandWaitingType = Braredex.Vikings.Server.API.CommandWaitingType;

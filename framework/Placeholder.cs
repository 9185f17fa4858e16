namespace Brarovo.Common { }

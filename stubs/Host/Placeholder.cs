namespace Brarovo.VideoUtils.Player { }

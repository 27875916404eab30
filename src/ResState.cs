using UnityEngine;

/// <summary>
/// 当前使用的资源类型
/// </summary>
public enum ResState {
    /// <summary>
    /// Error is 0, so an unset value reads as the error state.
    /// </summary>
    ResState_Error = 0,				// 未知资源状态
    ResState_UseLocal = 1,			// 使用客户端资源
    ResState_UseDownloaded = 2,		// 使用已下载资源
    ResState_UseRemote = 3,			// 使用添加的远程下载资源
}

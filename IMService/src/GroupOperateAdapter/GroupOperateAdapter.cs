/*
 * Maps a group operation type to a fresh request model: JOIN and EXIT get their own models, and
 * every other value, including undefined ones, gets DropGroupModel.
 */
using IMService.Model;

namespace IMService.GroupOperateAdapter
{
    /// <summary>
    /// 群组操作对应的请求对象
    /// </summary>
    public static class GroupOperateAdapter
    {
        public static IMBaseModel GetGroupModel(GroupOperateType type)
        {
            switch (type)
            {
                case GroupOperateType.JOIN:
                    return new JoinGroupModel();
                case GroupOperateType.EXIT:
                    return new ExitGroupModel();
                default:
                    return new DropGroupModel();
            }
        }
    }
}

/*
 * Heartbeat command holding one byte, serialized as hbyte. Validate throws while that byte is
 * still 0, its default.
 */
using System;
using Newtonsoft.Json;

namespace IMService.Model
{
    public class HeartBeatModel : IMBaseModel
    {
        [JsonProperty("hbyte")]
        public byte heartBeatByte;
        
        public HeartBeatModel() : base()
        {
            cmd = CmdType.HeartBeat;
        }

        public override void Validate()
        {
            if (heartBeatByte == 0)
            {
                throw new Exception("心跳消息不可为空");
            }
        }
    }
}

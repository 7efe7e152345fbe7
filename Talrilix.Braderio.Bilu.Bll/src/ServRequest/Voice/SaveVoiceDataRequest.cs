/*
 * Saves one T_YY_Data voice entry under the key voiceData, the same row type that
 * GetVoiceDataByBiluIdRequest lists back; the reply has no payload.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using Talrilix.Model.Voice;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.Voice
{
    public class SaveVoiceDataRequest:IRequest<BaseResponse>
    {
        /// <summary>
        /// 语音数据
        /// </summary>
        [JsonProperty("voiceData")]
        public T_YY_Data VoiceData { get; set; }

        public string GetApiName()
        {
            return "saveVoiceData";
        }

        public void Validate()
        {
        }
    }
}

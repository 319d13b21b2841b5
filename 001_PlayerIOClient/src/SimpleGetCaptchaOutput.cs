/*
 * Result of SimpleGetCaptcha: the captcha key and image URL, set once inside the library and
 * read-only afterwards.
 */
namespace PlayerIOClient
{
    public class SimpleGetCaptchaOutput
    {
        public string CaptchaKey { get; private set; }
        public string CaptchaImageUrl { get; private set; }
        
        
        
        internal SimpleGetCaptchaOutput(string captchaKey, string captchaImageUrl)
        {
            CaptchaKey = captchaKey;
            CaptchaImageUrl = captchaImageUrl;
        }
    }
}

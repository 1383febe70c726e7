/*
 * Maps each named brand icon to a one-character string and hands it to a new FontBuilder, together
 * with the brand icon font family and the owning PDF builder. Every method shown here passes
 * FontFamily.FontAwesomeBrand, and the only thing that differs between them is the code point.
 * Each call returns a fresh builder, which the caller styles and then adds to the document;
 * nothing is written to the document in this file. The class also declares the regular and solid
 * icon interfaces. Its explicit GetType reports the runtime type for IFluentInterface.
 */
using System;
using FluentPDF.Common;
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
    internal sealed partial class FontAwesomeBuilder : IFontAwesomeBrand, IFluentInterface, IFontAwesomeRegular, IFontAwesomeSolid
    {
        #region unicode characters FontAwesomeBrand
        /// <summary>
        /// Returns a new FontBuilder whose constructor immediately wraps the single character
        /// U+F288 in an iText Paragraph. The paragraph uses the brand icon font, with margin and
        /// padding 0 and multiplied leading 1. Size, colour and placement are left for later
        /// chained calls on the returned builder.
        /// </summary>
        public IFontBuilder ProductHunt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF288");
        }

        /// <summary>
        /// Each call allocates a separate FontBuilder with its own Paragraph and Action, so styling
        /// the result of one Pushed() call never changes another.
        /// </summary>
        public IFontBuilder Pushed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E1");
        }

        /// <summary>
        /// Nothing is written to the document here. For example,
        /// Python().Size(24).AddToDocumentHere() adds the glyph, whereas Build() alone only returns
        /// the element for the caller to place.
        /// </summary>
        public IFontBuilder Python()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E2");
        }

        /// <summary>
        /// pdfBuilder is passed through so the returned builder can later add its paragraph to
        /// pdfBuilder.Document and hand the same pdfBuilder back, letting the fluent chain continue
        /// at document level.
        /// </summary>
        public IFontBuilder Qq()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D6");
        }

        public IFontBuilder Quinscape()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF459");
        }

        public IFontBuilder Quora()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2C4");
        }

        /// <summary>
        /// The codes do not follow method order: RProject is U+F4F7 while Researchgate, further
        /// down, is U+F4F8. A code therefore cannot be worked out from its neighbours in this list.
        /// </summary>
        public IFontBuilder RProject()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F7");
        }

        /// <summary>
        /// RaspberryPi (U+F7BB) and Redhat (U+F7BC) are consecutive codes even though other methods
        /// sit between them.
        /// </summary>
        public IFontBuilder RaspberryPi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7BB");
        }

        /// <summary>
        /// The return type is IFontBuilder, so callers see only the styling and adding operations,
        /// not the concrete FontBuilder.
        /// </summary>
        public IFontBuilder Ravelry()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D9");
        }

        /// <summary>
        /// React U+F41B, Sass U+F41E and Vuejs U+F41F share the U+F41x block; no method here uses
        /// U+F41C or U+F41D.
        /// </summary>
        public IFontBuilder React()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41B");
        }

        public IFontBuilder Reacteurope()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF75D");
        }

        public IFontBuilder Readme()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4D5");
        }

        public IFontBuilder Rebel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D0");
        }

        public IFontBuilder RedRiver()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E3");
        }

        /// <summary>
        /// Reddit uses U+F1A1 and RedditSquare the next code, U+F1A2, but RedditAlien jumps to
        /// U+F281. Variants of one name are not guaranteed to be adjacent.
        /// </summary>
        public IFontBuilder Reddit()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A1");
        }

        public IFontBuilder RedditAlien()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF281");
        }

        public IFontBuilder RedditSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A2");
        }

        public IFontBuilder Redhat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7BC");
        }

        /// <summary>
        /// Vk (U+F189), Weibo (U+F18A) and Renren (U+F18B) are three adjacent codes despite their
        /// spread in the list.
        /// </summary>
        public IFontBuilder Renren()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF18B");
        }

        /// <summary>
        /// Replyd U+F3E6 and Resolving U+F3E7 follow Pushed U+F3E1, Python U+F3E2, RedRiver U+F3E3
        /// and Wpressr U+F3E4. No method here uses U+F3E5.
        /// </summary>
        public IFontBuilder Replyd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E6");
        }

        public IFontBuilder Researchgate()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F8");
        }

        public IFontBuilder Resolving()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E7");
        }

        public IFontBuilder Rev()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5B2");
        }

        public IFontBuilder Rocketchat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E8");
        }

        public IFontBuilder Rockrms()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E9");
        }

        /// <summary>
        /// Takes no arguments and does no validation, so the only failure point is the FontBuilder
        /// constructor. Its GetFont switch has a case for FontAwesomeBrand, so the
        /// ArgumentOutOfRangeException branch is not reached from these methods.
        /// </summary>
        public IFontBuilder Safari()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF267");
        }

        public IFontBuilder Salesforce()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF83B");
        }

        public IFontBuilder Sass()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41E");
        }

        public IFontBuilder Schlix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3EA");
        }

        public IFontBuilder Scribd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF28A");
        }

        public IFontBuilder Searchengin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3EB");
        }

        public IFontBuilder Sellcast()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2DA");
        }

        /// <summary>
        /// Sellsy, Shirtsinbulk, Simplybuilt and Skyatlas happen to be both alphabetical and
        /// consecutive, U+F213 to U+F216.
        /// </summary>
        public IFontBuilder Sellsy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF213");
        }

        public IFontBuilder Servicestack()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3EC");
        }

        public IFontBuilder Shirtsinbulk()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF214");
        }

        public IFontBuilder Shopware()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5B5");
        }

        public IFontBuilder Simplybuilt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF215");
        }

        public IFontBuilder Sistrix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3EE");
        }

        public IFontBuilder Sith()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF512");
        }

        public IFontBuilder Sketch()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7C6");
        }

        public IFontBuilder Skyatlas()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF216");
        }

        public IFontBuilder Skype()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17E");
        }

        /// <summary>
        /// Slack is U+F198 while SlackHash is U+F3EF. Swapping the two strings would silently draw
        /// the other glyph, as nothing checks a code against its method name.
        /// </summary>
        public IFontBuilder Slack()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF198");
        }

        public IFontBuilder SlackHash()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3EF");
        }

        public IFontBuilder Slideshare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1E7");
        }

        /// <summary>
        /// Snapchat, SnapchatGhost and SnapchatSquare form a run of three consecutive codes, U+F2AB
        /// to U+F2AD.
        /// </summary>
        public IFontBuilder Snapchat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2AB");
        }

        public IFontBuilder SnapchatGhost()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2AC");
        }

        public IFontBuilder SnapchatSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2AD");
        }

        /// <summary>
        /// Soundcloud (U+F1BE) and Spotify (U+F1BC) differ by two, in reverse of their alphabetical
        /// order.
        /// </summary>
        public IFontBuilder Soundcloud()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1BE");
        }

        public IFontBuilder Sourcetree()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7D3");
        }

        /// <summary>
        /// Speakap U+F3F3 opens a run continued by Staylinked U+F3F5, SteamSymbol U+F3F6,
        /// StickerMule U+F3F7, Studiovinari U+F3F8 and Supple U+F3F9.
        /// </summary>
        public IFontBuilder Speakap()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3F3");
        }

        public IFontBuilder SpeakerDeck()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF83C");
        }

        public IFontBuilder Spotify()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1BC");
        }

        public IFontBuilder Squarespace()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5BE");
        }

        /// <summary>
        /// StackExchange (U+F18D) has a higher code than StackOverflow (U+F16C), although it comes
        /// first alphabetically.
        /// </summary>
        public IFontBuilder StackExchange()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF18D");
        }

        public IFontBuilder StackOverflow()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16C");
        }

        public IFontBuilder Stackpath()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF842");
        }

        public IFontBuilder Staylinked()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3F5");
        }

        /// <summary>
        /// Steam and SteamSquare are consecutive (U+F1B6, U+F1B7), but SteamSymbol is U+F3F6, far
        /// from both.
        /// </summary>
        public IFontBuilder Steam()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1B6");
        }

        public IFontBuilder SteamSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1B7");
        }

        public IFontBuilder SteamSymbol()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3F6");
        }

        public IFontBuilder StickerMule()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3F7");
        }

        public IFontBuilder Strava()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF428");
        }

        /// <summary>
        /// StripeS takes the code right after Stripe: U+F429 then U+F42A.
        /// </summary>
        public IFontBuilder Stripe()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF429");
        }

        public IFontBuilder StripeS()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42A");
        }

        public IFontBuilder Studiovinari()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3F8");
        }

        /// <summary>
        /// Here the variant sorts lower: Stumbleupon is U+F1A4 and StumbleuponCircle is U+F1A3, one
        /// below it.
        /// </summary>
        public IFontBuilder Stumbleupon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A4");
        }

        public IFontBuilder StumbleuponCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A3");
        }

        public IFontBuilder Superpowers()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2DD");
        }

        public IFontBuilder Supple()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3F9");
        }

        public IFontBuilder Suse()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7D6");
        }

        public IFontBuilder Swift()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8E1");
        }

        public IFontBuilder Symfony()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF83D");
        }

        public IFontBuilder Teamspeak()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F9");
        }

        /// <summary>
        /// TelegramPlane (U+F3FE) is not adjacent to Telegram (U+F2C6); both still share the brand
        /// family and so the same font.
        /// </summary>
        public IFontBuilder Telegram()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2C6");
        }

        public IFontBuilder TelegramPlane()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3FE");
        }

        public IFontBuilder TencentWeibo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D5");
        }

        public IFontBuilder TheRedYeti()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF69D");
        }

        public IFontBuilder Themeco()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5C6");
        }

        public IFontBuilder Themeisle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B2");
        }

        public IFontBuilder ThinkPeaks()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF731");
        }

        /// <summary>
        /// Sith (U+F512), TradeFederation (U+F513) and WolfPackBattalion (U+F514) are consecutive
        /// codes scattered through the alphabetical list.
        /// </summary>
        public IFontBuilder TradeFederation()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF513");
        }

        public IFontBuilder Trello()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF181");
        }

        public IFontBuilder Tripadvisor()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF262");
        }

        /// <summary>
        /// Tumblr and TumblrSquare are U+F173 and U+F174.
        /// </summary>
        public IFontBuilder Tumblr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF173");
        }

        public IFontBuilder TumblrSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF174");
        }

        public IFontBuilder Twitch()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1E8");
        }

        /// <summary>
        /// Twitter is U+F099 and TwitterSquare the lower U+F081; these two are the lowest codes in
        /// this file.
        /// </summary>
        public IFontBuilder Twitter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF099");
        }

        public IFontBuilder TwitterSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF081");
        }

        /// <summary>
        /// Typo3 (U+F42B) completes the run Strava U+F428, Stripe U+F429, StripeS U+F42A, Typo3
        /// U+F42B.
        /// </summary>
        public IFontBuilder Typo3()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42B");
        }

        /// <summary>
        /// Uber starts a dense run from U+F402 to U+F40D: Uber, Uikit, Uniregistry, Untappd,
        /// Ussunnah, Vaadin, Viber, Vimeo, Vnv, WhatsappSquare and Whmcs. No method here uses
        /// U+F406.
        /// </summary>
        public IFontBuilder Uber()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF402");
        }

        public IFontBuilder Ubuntu()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7DF");
        }

        public IFontBuilder Uikit()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF403");
        }

        public IFontBuilder Umbraco()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8E8");
        }

        public IFontBuilder Uniregistry()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF404");
        }

        public IFontBuilder Untappd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF405");
        }

        /// <summary>
        /// Ups (U+F7E0) and Usps (U+F7E1) are consecutive, and Yarn reuses that block at U+F7E3.
        /// </summary>
        public IFontBuilder Ups()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7E0");
        }

        public IFontBuilder Usb()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF287");
        }

        public IFontBuilder Usps()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7E1");
        }

        public IFontBuilder Ussunnah()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF407");
        }

        public IFontBuilder Vaadin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF408");
        }

        public IFontBuilder Viacoin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF237");
        }

        public IFontBuilder Viadeo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2A9");
        }

        /// <summary>
        /// ViadeoSquare is Viadeo's code plus one (U+F2A9 to U+F2AA), unlike the Vimeo variants
        /// below.
        /// </summary>
        public IFontBuilder ViadeoSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2AA");
        }

        public IFontBuilder Viber()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF409");
        }

        /// <summary>
        /// Vimeo (U+F40A), VimeoSquare (U+F194) and VimeoV (U+F27D) are three unrelated codes.
        /// Picking the wrong method changes only the glyph, never the font or styling.
        /// </summary>
        public IFontBuilder Vimeo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF40A");
        }

        public IFontBuilder VimeoSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF194");
        }

        public IFontBuilder VimeoV()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF27D");
        }

        public IFontBuilder Vine()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1CA");
        }

        public IFontBuilder Vk()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF189");
        }

        public IFontBuilder Vnv()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF40B");
        }

        public IFontBuilder Vuejs()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41F");
        }

        /// <summary>
        /// Waze (U+F83F) belongs with Salesforce U+F83B, SpeakerDeck U+F83C, Symfony U+F83D, Yammer
        /// U+F840 and Stackpath U+F842 in one block of codes.
        /// </summary>
        public IFontBuilder Waze()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF83F");
        }

        public IFontBuilder Weebly()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5CC");
        }

        public IFontBuilder Weibo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF18A");
        }

        public IFontBuilder Weixin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D7");
        }

        /// <summary>
        /// WhatsappSquare does not follow Whatsapp: U+F232 here versus U+F40C there.
        /// </summary>
        public IFontBuilder Whatsapp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF232");
        }

        public IFontBuilder WhatsappSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF40C");
        }

        public IFontBuilder Whmcs()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF40D");
        }

        public IFontBuilder WikipediaW()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF266");
        }

        public IFontBuilder Windows()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17A");
        }

        public IFontBuilder Wix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5CF");
        }

        /// <summary>
        /// WizardsOfTheCoast (U+F730) and ThinkPeaks (U+F731) are adjacent codes despite their
        /// distant names.
        /// </summary>
        public IFontBuilder WizardsOfTheCoast()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF730");
        }

        public IFontBuilder WolfPackBattalion()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF514");
        }

        /// <summary>
        /// Wordpress is U+F19A, while WordpressSimple sits in the U+F40x to U+F41x block at U+F411.
        /// </summary>
        public IFontBuilder Wordpress()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF19A");
        }

        public IFontBuilder WordpressSimple()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF411");
        }

        public IFontBuilder Wpbeginner()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF297");
        }

        public IFontBuilder Wpexplorer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2DE");
        }

        public IFontBuilder Wpforms()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF298");
        }

        public IFontBuilder Wpressr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3E4");
        }

        public IFontBuilder Xbox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF412");
        }

        /// <summary>
        /// Xing and XingSquare are consecutive, U+F168 then U+F169, directly after Youtube's
        /// U+F167.
        /// </summary>
        public IFontBuilder Xing()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF168");
        }

        public IFontBuilder XingSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF169");
        }

        public IFontBuilder YCombinator()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23B");
        }

        public IFontBuilder Yahoo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF19E");
        }

        public IFontBuilder Yammer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF840");
        }

        /// <summary>
        /// Yandex (U+F413) and YandexInternational (U+F414) continue the block that Xbox opens at
        /// U+F412.
        /// </summary>
        public IFontBuilder Yandex()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF413");
        }

        public IFontBuilder YandexInternational()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF414");
        }

        public IFontBuilder Yarn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7E3");
        }

        public IFontBuilder Yelp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1E9");
        }

        public IFontBuilder Yoast()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B1");
        }

        /// <summary>
        /// Youtube is U+F167 but YoutubeSquare is U+F431, so the square variant cannot be derived
        /// by adding one.
        /// </summary>
        public IFontBuilder Youtube()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF167");
        }

        public IFontBuilder YoutubeSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF431");
        }

        public IFontBuilder Zhihu()
        {
            // A new entry keeps the same shape: a new FontBuilder with FontFamily.FontAwesomeBrand
            // and one escaped code. Passing another family would draw the code with a different
            // font.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF63F");
        }
        #endregion

        /// <summary>
        /// Explicit implementation of IFluentInterface.GetType. The unqualified GetType() inside
        /// resolves to object.GetType, because an explicitly implemented member cannot be called by
        /// simple name. It therefore returns the runtime type rather than recursing.
        /// </summary>
        Type IFluentInterface.GetType() => GetType();
    }
}

/*
 * Maps named icons to glyphs. Each icon method builds a new FontBuilder from three things: the
 * stored IPdfBuilder, one of three FontFamily values (brand, regular or solid), and a
 * one-character string. It returns that builder as IFontBuilder so the caller can go on with that
 * glyph. The only state is the builder reference taken at construction, so the methods can be
 * called in any order and any number of times, and each call yields its own object. Every string
 * is a single UTF-16 code unit between U+F004 and U+F8D2, which lies inside the Unicode Private
 * Use Area and has no standard meaning of its own. What the string shows therefore rests on the
 * family passed beside it, and several names exist in two families with the same string, differing
 * only in that argument.
 */
using FluentPDF.Enum;
using FluentPDF.File;

namespace FluentPDF.Text.FontAwesome
{
    /// <summary>
    /// The brand icons A to O, the regular and the solid icons. The code points are those the icon
    /// set's own metadata (metadata/icons.yml of Font Awesome Free 5.14) gives for the icon of the
    /// same name.
    /// </summary>
    internal sealed partial class FontAwesomeBuilder
    {
        /// <summary>
        /// Readonly and passed unchanged into every FontBuilder created below, so all glyphs
        /// obtained from one instance are built against the same IPdfBuilder; it is the only field,
        /// so nothing else carries over between calls.
        /// </summary>
        private readonly IPdfBuilder pdfBuilder;

        /// <summary>
        /// Internal, so instances are created only from inside the assembly; the argument is stored
        /// as given and nothing else is set up, so construction does no work beyond that single
        /// assignment.
        /// </summary>
        internal FontAwesomeBuilder(IPdfBuilder pdfBuilder)
        {
            this.pdfBuilder = pdfBuilder;
        }

        #region unicode characters FontAwesomeBrand (A to O)
        /// <summary>
        /// Brand region: every method here passes FontFamily.FontAwesomeBrand. The order of the
        /// methods does not follow their code points; this first one is U+F26E and the next is
        /// U+F368. Of the brand names only FontAwesomeLogoFullBrand carries a family suffix.
        /// </summary>
        public IFontBuilder Z500px()
        {
            // Each call allocates a new FontBuilder and keeps no reference to it, so two calls
            // return two distinct objects that have only the IPdfBuilder, the family and the
            // string in common.
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26E");
        }

        /// <summary>
        /// U+F368 starts a rising series that runs through many of the methods below in the order
        /// they appear: U+F369, U+F36A and so on up to U+F375. Methods whose codes lie elsewhere
        /// sit between them, so the next method in the file is not always the next code.
        /// </summary>
        public IFontBuilder AccessibleIcon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF368");
        }

        /// <summary>
        /// One above the method just before it, the second step of the series begun at U+F368; the
        /// following method jumps to U+F6AF, outside it.
        /// </summary>
        public IFontBuilder Accusoft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF369");
        }

        public IFontBuilder AcquisitionsIncorporated()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6AF");
        }

        public IFontBuilder Adn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF170");
        }

        public IFontBuilder Adobe()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF778");
        }

        /// <summary>
        /// Picks the series up again at U+F36A after three methods with unrelated codes (U+F6AF,
        /// U+F170, U+F778).
        /// </summary>
        public IFontBuilder Adversal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36A");
        }

        public IFontBuilder Affiliatetheme()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36B");
        }

        public IFontBuilder Airbnb()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF834");
        }

        public IFontBuilder Algolia()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36C");
        }

        public IFontBuilder Alipay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF642");
        }

        public IFontBuilder Amazon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF270");
        }

        public IFontBuilder AmazonPay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42C");
        }

        public IFontBuilder Amilia()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36D");
        }

        public IFontBuilder Android()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17B");
        }

        public IFontBuilder Angellist()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF209");
        }

        public IFontBuilder Angrycreative()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36E");
        }

        public IFontBuilder Angular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF420");
        }

        /// <summary>
        /// U+F36F and the two methods after it (U+F370, U+F371) are three consecutive steps of the
        /// series with no interruption in the file.
        /// </summary>
        public IFontBuilder AppStore()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF36F");
        }

        public IFontBuilder AppStoreIos()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF370");
        }

        public IFontBuilder Apper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF371");
        }

        public IFontBuilder Apple()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF179");
        }

        public IFontBuilder ApplePay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF415");
        }

        public IFontBuilder Artstation()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF77A");
        }

        public IFontBuilder Asymmetrik()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF372");
        }

        public IFontBuilder Atlassian()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF77B");
        }

        public IFontBuilder Audible()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF373");
        }

        public IFontBuilder Autoprefixer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41C");
        }

        public IFontBuilder Avianex()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF374");
        }

        public IFontBuilder Aviato()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF421");
        }

        /// <summary>
        /// U+F375 closes the stretch begun at U+F368: fourteen consecutive code points, U+F368 + 13
        /// = U+F375, spread over the methods since then.
        /// </summary>
        public IFontBuilder Aws()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF375");
        }

        public IFontBuilder Bandcamp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D5");
        }

        public IFontBuilder BattleNet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF835");
        }

        /// <summary>
        /// A base name and its Square form sit on adjacent codes here, U+F1B4 and U+F1B5 on the
        /// next method; other Square forms below lie below or far from their base, so this pairing
        /// cannot be assumed for a new entry.
        /// </summary>
        public IFontBuilder Behance()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1B4");
        }

        public IFontBuilder BehanceSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1B5");
        }

        /// <summary>
        /// The series from U+F368 resumes here at U+F378 after a gap of two code points, then
        /// continues with U+F379, U+F37A, U+F37B, U+F37C and U+F37D over the following methods.
        /// </summary>
        public IFontBuilder Bimobject()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF378");
        }

        public IFontBuilder Bitbucket()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF171");
        }

        public IFontBuilder Bitcoin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF379");
        }

        public IFontBuilder Bity()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37A");
        }

        public IFontBuilder BlackTie()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF27E");
        }

        public IFontBuilder Blackberry()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37B");
        }

        public IFontBuilder Blogger()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37C");
        }

        /// <summary>
        /// The B-suffixed form takes the code one above its base, U+F37C to U+F37D; the B form two
        /// methods down does the same, U+F293 to U+F294.
        /// </summary>
        public IFontBuilder BloggerB()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37D");
        }

        public IFontBuilder Bluetooth()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF293");
        }

        public IFontBuilder BluetoothB()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF294");
        }

        public IFontBuilder Bootstrap()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF836");
        }

        public IFontBuilder Btc()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF15A");
        }

        public IFontBuilder Buffer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF837");
        }

        /// <summary>
        /// U+F37F after U+F37D on the B form a few methods up; the one code between them is
        /// skipped.
        /// </summary>
        public IFontBuilder Buromobelexperte()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF37F");
        }

        public IFontBuilder BuyNLarge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8A6");
        }

        public IFontBuilder Buysellads()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF20D");
        }

        public IFontBuilder CanadianMapleLeaf()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF785");
        }

        /// <summary>
        /// The ten Cc methods from here on share a prefix but not a range. Six of them take U+F1F0
        /// to U+F1F5 in an order unrelated to their names: the last, CcVisa, holds the lowest. The
        /// other four take U+F42D, U+F416, U+F24C and U+F24B. The two whose names repeat an earlier
        /// method after the prefix sit one above that method's code: U+F42D against U+F42C, and
        /// U+F416 against U+F415.
        /// </summary>
        public IFontBuilder CcAmazonPay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42D");
        }

        public IFontBuilder CcAmex()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F3");
        }

        public IFontBuilder CcApplePay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF416");
        }

        public IFontBuilder CcDinersClub()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF24C");
        }

        public IFontBuilder CcDiscover()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F2");
        }

        /// <summary>
        /// U+F24B here and U+F24C on the DinersClub form two methods up are adjacent in code but
        /// reversed against name order.
        /// </summary>
        public IFontBuilder CcJcb()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF24B");
        }

        public IFontBuilder CcMastercard()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F1");
        }

        public IFontBuilder CcPaypal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F4");
        }

        public IFontBuilder CcStripe()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F5");
        }

        public IFontBuilder CcVisa()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1F0");
        }

        /// <summary>
        /// U+F380 continues the long rising series after U+F37F; the three Cloud methods a little
        /// further on take U+F383, U+F384 and U+F385.
        /// </summary>
        public IFontBuilder Centercode()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF380");
        }

        public IFontBuilder Centos()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF789");
        }

        public IFontBuilder Chrome()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF268");
        }

        public IFontBuilder Chromecast()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF838");
        }

        /// <summary>
        /// Three methods on the consecutive codes U+F383, U+F384 and U+F385, in the same order as
        /// their names.
        /// </summary>
        public IFontBuilder Cloudscale()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF383");
        }

        public IFontBuilder Cloudsmith()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF384");
        }

        public IFontBuilder Cloudversify()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF385");
        }

        public IFontBuilder Codepen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1CB");
        }

        public IFontBuilder Codiepie()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF284");
        }

        public IFontBuilder Confluence()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF78D");
        }

        public IFontBuilder Connectdevelop()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF20E");
        }

        public IFontBuilder Contao()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26D");
        }

        public IFontBuilder CottonBureau()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF89E");
        }

        public IFontBuilder Cpanel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF388");
        }

        /// <summary>
        /// The base form's code, U+F25E, stands apart from the thirteen variants that follow it.
        /// </summary>
        public IFontBuilder CreativeCommons()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF25E");
        }

        /// <summary>
        /// Starts thirteen variants whose strings rise by exactly one per method, from U+F4E7 here
        /// to U+F4F3 on the last. A variant's code is U+F4E7 plus its position in the run: the
        /// sixth, CreativeCommonsPd, is U+F4E7 + 5 = U+F4EC.
        /// </summary>
        public IFontBuilder CreativeCommonsBy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E7");
        }

        public IFontBuilder CreativeCommonsNc()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E8");
        }

        public IFontBuilder CreativeCommonsNcEu()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E9");
        }

        public IFontBuilder CreativeCommonsNcJp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EA");
        }

        public IFontBuilder CreativeCommonsNd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EB");
        }

        public IFontBuilder CreativeCommonsPd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EC");
        }

        public IFontBuilder CreativeCommonsPdAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4ED");
        }

        public IFontBuilder CreativeCommonsRemix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EE");
        }

        public IFontBuilder CreativeCommonsSa()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4EF");
        }

        public IFontBuilder CreativeCommonsSampling()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F0");
        }

        public IFontBuilder CreativeCommonsSamplingPlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F1");
        }

        public IFontBuilder CreativeCommonsShare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F2");
        }

        /// <summary>
        /// Last of the run: the thirteenth variant, U+F4E7 + 12 = U+F4F3.
        /// </summary>
        public IFontBuilder CreativeCommonsZero()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F3");
        }

        public IFontBuilder CriticalRole()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6C9");
        }

        public IFontBuilder Css3()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF13C");
        }

        public IFontBuilder Css3Alt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38B");
        }

        public IFontBuilder Cuttlefish()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38C");
        }

        public IFontBuilder DAndD()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38D");
        }

        /// <summary>
        /// The longer name takes U+F6CA, far from the shorter name's U+F38D just above, so a
        /// variant's code cannot be found from its base.
        /// </summary>
        public IFontBuilder DAndDBeyond()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6CA");
        }

        public IFontBuilder Dashcube()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF210");
        }

        public IFontBuilder Delicious()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A5");
        }

        public IFontBuilder Deploydog()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38E");
        }

        public IFontBuilder Deskpro()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF38F");
        }

        public IFontBuilder Dev()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6CC");
        }

        public IFontBuilder Deviantart()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1BD");
        }

        public IFontBuilder Dhl()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF790");
        }

        public IFontBuilder Diaspora()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF791");
        }

        public IFontBuilder Digg()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A6");
        }

        public IFontBuilder DigitalOcean()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF391");
        }

        public IFontBuilder Discord()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF392");
        }

        public IFontBuilder Discourse()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF393");
        }

        public IFontBuilder Dochub()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF394");
        }

        public IFontBuilder Docker()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF395");
        }

        public IFontBuilder Draft2digital()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF396");
        }

        public IFontBuilder Dribbble()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17D");
        }

        /// <summary>
        /// The Square form is U+F397, nowhere near the base's U+F17D on the method above.
        /// </summary>
        public IFontBuilder DribbbleSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF397");
        }

        public IFontBuilder Dropbox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16B");
        }

        public IFontBuilder Drupal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A9");
        }

        public IFontBuilder Dyalog()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF399");
        }

        public IFontBuilder Earlybirds()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39A");
        }

        public IFontBuilder Ebay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F4");
        }

        public IFontBuilder Edge()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF282");
        }

        public IFontBuilder Elementor()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF430");
        }

        public IFontBuilder Ello()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5F1");
        }

        public IFontBuilder Ember()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF423");
        }

        public IFontBuilder Empire()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D1");
        }

        public IFontBuilder Envira()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF299");
        }

        public IFontBuilder Erlang()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39D");
        }

        public IFontBuilder Ethereum()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42E");
        }

        public IFontBuilder Etsy()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D7");
        }

        public IFontBuilder Evernote()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF839");
        }

        public IFontBuilder Expeditedssl()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23E");
        }

        public IFontBuilder Facebook()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF09A");
        }

        /// <summary>
        /// The F form is U+F39E and the Messenger form after it U+F39F, two adjacent codes, while
        /// the base above is U+F09A.
        /// </summary>
        public IFontBuilder FacebookF()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39E");
        }

        public IFontBuilder FacebookMessenger()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF39F");
        }

        /// <summary>
        /// The Square form takes U+F082, below the base form's U+F09A three methods up, unlike the
        /// Square forms that sit one above their base.
        /// </summary>
        public IFontBuilder FacebookSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF082");
        }

        public IFontBuilder FantasyFlightGames()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF6DC");
        }

        public IFontBuilder Fedex()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF797");
        }

        public IFontBuilder Fedora()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF798");
        }

        public IFontBuilder Figma()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF799");
        }

        public IFontBuilder Firefox()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF269");
        }

        public IFontBuilder FirstOrder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B0");
        }

        public IFontBuilder FirstOrderAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50A");
        }

        public IFontBuilder Firstdraft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A1");
        }

        public IFontBuilder Flickr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16E");
        }

        public IFontBuilder Flipboard()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF44D");
        }

        public IFontBuilder Fly()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF417");
        }

        /// <summary>
        /// The four brand methods named after the icon set itself spread over U+F2B4, U+F35C,
        /// U+F425 and U+F4E6; only the last of them has a counterpart in the regular region.
        /// </summary>
        public IFontBuilder FontAwesome()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B4");
        }

        public IFontBuilder FontAwesomeAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF35C");
        }

        public IFontBuilder FontAwesomeFlag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF425");
        }

        /// <summary>
        /// Shares U+F4E6 with FontAwesomeLogoFullRegular; the two differ only in FontFamily, which
        /// is why this name carries a Brand suffix that no other brand method has.
        /// </summary>
        public IFontBuilder FontAwesomeLogoFullBrand()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E6");
        }

        public IFontBuilder Fonticons()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF280");
        }

        /// <summary>
        /// The Fi form is U+F3A2, and the Alt form of the next name is U+F3A3, while their base
        /// forms are U+F280 and U+F286: adjacent codes here belong to different base names.
        /// </summary>
        public IFontBuilder FonticonsFi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A2");
        }

        public IFontBuilder FortAwesome()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF286");
        }

        public IFontBuilder FortAwesomeAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A3");
        }

        public IFontBuilder Forumbee()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF211");
        }

        public IFontBuilder Foursquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF180");
        }

        public IFontBuilder FreeCodeCamp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2C5");
        }

        public IFontBuilder Freebsd()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A4");
        }

        public IFontBuilder Fulcrum()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50B");
        }

        public IFontBuilder GalacticRepublic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50C");
        }

        public IFontBuilder GalacticSenate()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50D");
        }

        public IFontBuilder GetPocket()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF265");
        }

        public IFontBuilder Gg()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF260");
        }

        /// <summary>
        /// The Circle form is one above its base, U+F260 to U+F261.
        /// </summary>
        public IFontBuilder GgCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF261");
        }

        public IFontBuilder Git()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D3");
        }

        public IFontBuilder GitAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF841");
        }

        /// <summary>
        /// The Square form is U+F1D2, one below the base's U+F1D3 two methods up, while the Alt
        /// form between them jumps to U+F841.
        /// </summary>
        public IFontBuilder GitSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D2");
        }

        public IFontBuilder Github()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF09B");
        }

        public IFontBuilder GithubAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF113");
        }

        /// <summary>
        /// The Square form is U+F092 and the Alt form above U+F113, both apart from the base's
        /// U+F09B.
        /// </summary>
        public IFontBuilder GithubSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF092");
        }

        public IFontBuilder Gitkraken()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A6");
        }

        public IFontBuilder Gitlab()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF296");
        }

        public IFontBuilder Gitter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF426");
        }

        public IFontBuilder Glide()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2A5");
        }

        public IFontBuilder GlideG()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2A6");
        }

        public IFontBuilder Gofore()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A7");
        }

        public IFontBuilder Goodreads()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A8");
        }

        /// <summary>
        /// The G form is one above its base, U+F3A8 to U+F3A9, as with the G form of the name just
        /// above, U+F2A5 to U+F2A6.
        /// </summary>
        public IFontBuilder GoodreadsG()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3A9");
        }

        public IFontBuilder Google()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A0");
        }

        public IFontBuilder GoogleDrive()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AA");
        }

        public IFontBuilder GooglePlay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AB");
        }

        /// <summary>
        /// Three forms of one name use U+F2B3 here, U+F0D5 for the G form and U+F0D4 for the Square
        /// form. The G and Square forms are adjacent, but in reverse order to the methods, and the
        /// base is far from both.
        /// </summary>
        public IFontBuilder GooglePlus()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B3");
        }

        public IFontBuilder GooglePlusG()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D5");
        }

        public IFontBuilder GooglePlusSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D4");
        }

        public IFontBuilder GoogleWallet()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1EE");
        }

        public IFontBuilder Gratipay()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF184");
        }

        public IFontBuilder Grav()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D6");
        }

        public IFontBuilder Gripfire()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AC");
        }

        public IFontBuilder Grunt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AD");
        }

        public IFontBuilder Gulp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AE");
        }

        public IFontBuilder HackerNews()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1D4");
        }

        /// <summary>
        /// The Square form is U+F3AF, not next to the base's U+F1D4.
        /// </summary>
        public IFontBuilder HackerNewsSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3AF");
        }

        public IFontBuilder Hackerrank()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5F7");
        }

        public IFontBuilder Hips()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF452");
        }

        public IFontBuilder HireAHelper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B0");
        }

        public IFontBuilder Hooli()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF427");
        }

        public IFontBuilder Hornbill()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF592");
        }

        public IFontBuilder Hotjar()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B1");
        }

        public IFontBuilder Houzz()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF27C");
        }

        public IFontBuilder Html5()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF13B");
        }

        public IFontBuilder Hubspot()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B2");
        }

        public IFontBuilder Imdb()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2D8");
        }

        public IFontBuilder Instagram()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF16D");
        }

        public IFontBuilder Intercom()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7AF");
        }

        public IFontBuilder InternetExplorer()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26B");
        }

        public IFontBuilder Invision()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7B0");
        }

        public IFontBuilder Ioxhost()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF208");
        }

        public IFontBuilder ItchIo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF83A");
        }

        public IFontBuilder Itunes()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B4");
        }

        public IFontBuilder ItunesNote()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B5");
        }

        public IFontBuilder Java()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E4");
        }

        public IFontBuilder JediOrder()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50E");
        }

        public IFontBuilder Jenkins()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B6");
        }

        public IFontBuilder Jira()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7B1");
        }

        public IFontBuilder Joget()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B7");
        }

        public IFontBuilder Joomla()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1AA");
        }

        public IFontBuilder Js()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B8");
        }

        /// <summary>
        /// The Square form is one above its base, U+F3B8 to U+F3B9.
        /// </summary>
        public IFontBuilder JsSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3B9");
        }

        public IFontBuilder Jsfiddle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1CC");
        }

        public IFontBuilder Kaggle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5FA");
        }

        public IFontBuilder Keybase()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F5");
        }

        public IFontBuilder Keycdn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BA");
        }

        public IFontBuilder Kickstarter()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BB");
        }

        /// <summary>
        /// The K form is one above its base, U+F3BB to U+F3BC, like the B and G forms earlier in
        /// the region.
        /// </summary>
        public IFontBuilder KickstarterK()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BC");
        }

        public IFontBuilder Korvue()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF42F");
        }

        public IFontBuilder Laravel()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3BD");
        }

        public IFontBuilder Lastfm()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF202");
        }

        /// <summary>
        /// The Square form is one above its base, U+F202 to U+F203.
        /// </summary>
        public IFontBuilder LastfmSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF203");
        }

        public IFontBuilder Leanpub()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF212");
        }

        public IFontBuilder Less()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41D");
        }

        public IFontBuilder Line()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C0");
        }

        public IFontBuilder Linkedin()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF08C");
        }

        /// <summary>
        /// The In form is U+F0E1, far from the base's U+F08C above it.
        /// </summary>
        public IFontBuilder LinkedinIn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0E1");
        }

        public IFontBuilder Linode()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2B8");
        }

        public IFontBuilder Linux()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF17C");
        }

        public IFontBuilder Lyft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C3");
        }

        public IFontBuilder Magento()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C4");
        }

        public IFontBuilder Mailchimp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF59E");
        }

        public IFontBuilder Mandalorian()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF50F");
        }

        public IFontBuilder Markdown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF60F");
        }

        public IFontBuilder Mastodon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4F6");
        }

        public IFontBuilder Maxcdn()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF136");
        }

        public IFontBuilder Mdb()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8CA");
        }

        public IFontBuilder Medapps()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C6");
        }

        public IFontBuilder Medium()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23A");
        }

        /// <summary>
        /// The M form is U+F3C7, far from the base's U+F23A.
        /// </summary>
        public IFontBuilder MediumM()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C7");
        }

        public IFontBuilder Medrt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3C8");
        }

        public IFontBuilder Meetup()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2E0");
        }

        public IFontBuilder Megaport()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5A3");
        }

        public IFontBuilder Mendeley()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF7B3");
        }

        public IFontBuilder Microsoft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3CA");
        }

        public IFontBuilder Mix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3CB");
        }

        public IFontBuilder Mixcloud()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF289");
        }

        public IFontBuilder Mizuni()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3CC");
        }

        public IFontBuilder Modx()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF285");
        }

        public IFontBuilder Monero()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D0");
        }

        public IFontBuilder Napster()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D2");
        }

        public IFontBuilder Neos()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF612");
        }

        public IFontBuilder Nimblr()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF5A8");
        }

        public IFontBuilder Node()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF419");
        }

        /// <summary>
        /// U+F3D3 here and U+F419 on the shorter name above are unrelated codes, though one name
        /// extends the other.
        /// </summary>
        public IFontBuilder NodeJs()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D3");
        }

        public IFontBuilder Npm()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D4");
        }

        public IFontBuilder Ns8()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D5");
        }

        public IFontBuilder Nutritionix()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D6");
        }

        public IFontBuilder Odnoklassniki()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF263");
        }

        /// <summary>
        /// The Square form is one above its base, U+F263 to U+F264.
        /// </summary>
        public IFontBuilder OdnoklassnikiSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF264");
        }

        public IFontBuilder OldRepublic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF510");
        }

        public IFontBuilder Opencart()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23D");
        }

        public IFontBuilder Openid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF19B");
        }

        public IFontBuilder Opera()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF26A");
        }

        public IFontBuilder OptinMonster()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF23C");
        }

        public IFontBuilder Orcid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF8D2");
        }

        public IFontBuilder Osi()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF41A");
        }

        public IFontBuilder Page4()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D7");
        }

        public IFontBuilder Pagelines()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF18C");
        }

        public IFontBuilder Palfed()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D8");
        }

        public IFontBuilder Patreon()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3D9");
        }

        public IFontBuilder Paypal()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1ED");
        }

        public IFontBuilder PennyArcade()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF704");
        }

        public IFontBuilder Periscope()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DA");
        }

        public IFontBuilder Phabricator()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DB");
        }

        public IFontBuilder PhoenixFramework()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DC");
        }

        public IFontBuilder PhoenixSquadron()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF511");
        }

        public IFontBuilder Php()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF457");
        }

        /// <summary>
        /// Four forms of one name spread over U+F2AE here, U+F1A8, U+F4E5 and U+F1A7; the Pp form
        /// is one below the Alt form, the Hat form stands apart.
        /// </summary>
        public IFontBuilder PiedPiper()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF2AE");
        }

        public IFontBuilder PiedPiperAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A8");
        }

        public IFontBuilder PiedPiperHat()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF4E5");
        }

        public IFontBuilder PiedPiperPp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF1A7");
        }

        public IFontBuilder Pinterest()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D2");
        }

        /// <summary>
        /// The P form is U+F231, while the Square form just below takes U+F0D3, one above the
        /// base's U+F0D2.
        /// </summary>
        public IFontBuilder PinterestP()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF231");
        }

        public IFontBuilder PinterestSquare()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF0D3");
        }

        public IFontBuilder Playstation()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeBrand, "\uF3DF");
        }
        #endregion

        #region unicode characters FontAwesomeRegular
        /// <summary>
        /// Regular region: each method here passes FontFamily.FontAwesomeRegular. Unlike the brand
        /// and solid regions, every name ends in Regular, including names that have no counterpart
        /// in another family.
        /// </summary>
        public IFontBuilder AddressBookRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2B9");
        }

        public IFontBuilder AddressCardRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2BB");
        }

        public IFontBuilder AngryRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF556");
        }

        /// <summary>
        /// Down, Left, Right and Up on U+F358 to U+F35B, one step per method in the order they
        /// appear, so each of the four is U+F358 plus its position.
        /// </summary>
        public IFontBuilder ArrowAltCircleDownRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF358");
        }

        public IFontBuilder ArrowAltCircleLeftRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF359");
        }

        public IFontBuilder ArrowAltCircleRightRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF35A");
        }

        public IFontBuilder ArrowAltCircleUpRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF35B");
        }

        public IFontBuilder BellRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0F3");
        }

        /// <summary>
        /// The Slash form is U+F1F6, far from the base's U+F0F3; the Eye and EyeSlash pair below
        /// differs by two instead, U+F06E and U+F070.
        /// </summary>
        public IFontBuilder BellSlashRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1F6");
        }

        public IFontBuilder BookmarkRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF02E");
        }

        public IFontBuilder BuildingRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1AD");
        }

        public IFontBuilder CalendarRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF133");
        }

        /// <summary>
        /// Same string, U+F073, as CalendarAltSolid in the solid region, so FontFamily alone tells
        /// the two apart. The base CalendarRegular just above is U+F133, not a neighbour.
        /// </summary>
        public IFontBuilder CalendarAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF073");
        }

        /// <summary>
        /// The four Calendar variants from here use U+F271 to U+F274, but not in name order: Check
        /// is U+F274, Minus U+F272, Plus U+F271 and Times U+F273.
        /// </summary>
        public IFontBuilder CalendarCheckRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF274");
        }

        public IFontBuilder CalendarMinusRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF272");
        }

        public IFontBuilder CalendarPlusRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF271");
        }

        public IFontBuilder CalendarTimesRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF273");
        }

        /// <summary>
        /// Down U+F150, Up U+F151 and Right U+F152 are adjacent, but Left, the next method, is
        /// U+F191, outside that range.
        /// </summary>
        public IFontBuilder CaretSquareDownRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF150");
        }

        public IFontBuilder CaretSquareLeftRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF191");
        }

        public IFontBuilder CaretSquareRightRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF152");
        }

        public IFontBuilder CaretSquareUpRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF151");
        }

        public IFontBuilder ChartBarRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF080");
        }

        /// <summary>
        /// Same string, U+F058, as CheckCircleSolid; only the family argument differs between the
        /// two calls.
        /// </summary>
        public IFontBuilder CheckCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF058");
        }

        public IFontBuilder CheckSquareRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF14A");
        }

        /// <summary>
        /// Same string, U+F111, as CircleSolid; the regular and solid glyphs are told apart by
        /// FontFamily alone.
        /// </summary>
        public IFontBuilder CircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF111");
        }

        public IFontBuilder ClipboardRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF328");
        }

        public IFontBuilder ClockRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF017");
        }

        public IFontBuilder CloneRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF24D");
        }

        public IFontBuilder ClosedCaptioningRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF20A");
        }

        /// <summary>
        /// The Comment forms use U+F075, U+F27A and U+F4AD, and the plural after them U+F086, so
        /// singular and plural are not adjacent either.
        /// </summary>
        public IFontBuilder CommentRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF075");
        }

        public IFontBuilder CommentAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF27A");
        }

        public IFontBuilder CommentDotsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF4AD");
        }

        public IFontBuilder CommentsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF086");
        }

        public IFontBuilder CompassRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF14E");
        }

        public IFontBuilder CopyRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0C5");
        }

        public IFontBuilder CopyrightRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1F9");
        }

        public IFontBuilder CreditCardRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF09D");
        }

        public IFontBuilder DizzyRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF567");
        }

        public IFontBuilder DotCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF192");
        }

        public IFontBuilder EditRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF044");
        }

        /// <summary>
        /// Same string, U+F0E0, as EnvelopeSolid; the Open form after it is U+F2B6.
        /// </summary>
        public IFontBuilder EnvelopeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0E0");
        }

        public IFontBuilder EnvelopeOpenRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2B6");
        }

        /// <summary>
        /// Same string, U+F06E, as EyeSolid in the solid region.
        /// </summary>
        public IFontBuilder EyeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF06E");
        }

        /// <summary>
        /// Same string, U+F070, as EyeSlashSolid; this and the base above are two apart, U+F06E to
        /// U+F070.
        /// </summary>
        public IFontBuilder EyeSlashRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF070");
        }

        /// <summary>
        /// FileRegular is U+F15B and FileAltRegular, the next method, U+F15C: adjacent codes in
        /// method order.
        /// </summary>
        public IFontBuilder FileRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF15B");
        }

        public IFontBuilder FileAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF15C");
        }

        /// <summary>
        /// The nine typed file forms from here fill U+F1C1 to U+F1C9, each code used once, in an
        /// order set by their names. Pdf is U+F1C1, Word U+F1C2, Excel U+F1C3, Powerpoint U+F1C4,
        /// Image U+F1C5, Archive U+F1C6, Audio U+F1C7, Video U+F1C8 and Code U+F1C9.
        /// </summary>
        public IFontBuilder FileArchiveRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C6");
        }

        public IFontBuilder FileAudioRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C7");
        }

        public IFontBuilder FileCodeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C9");
        }

        /// <summary>
        /// Same string, U+F1C3, as FileExcelSolid; the two calls differ only in FontFamily.
        /// </summary>
        public IFontBuilder FileExcelRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C3");
        }

        public IFontBuilder FileImageRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C5");
        }

        public IFontBuilder FilePdfRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C1");
        }

        public IFontBuilder FilePowerpointRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C4");
        }

        public IFontBuilder FileVideoRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C8");
        }

        public IFontBuilder FileWordRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1C2");
        }

        public IFontBuilder FlagRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF024");
        }

        public IFontBuilder FlushedRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF579");
        }

        public IFontBuilder FolderRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF07B");
        }

        public IFontBuilder FolderOpenRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF07C");
        }

        /// <summary>
        /// Same string, U+F4E6, as FontAwesomeLogoFullBrand, passed here with
        /// FontFamily.FontAwesomeRegular instead.
        /// </summary>
        public IFontBuilder FontAwesomeLogoFullRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF4E6");
        }

        public IFontBuilder FrownRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF119");
        }

        public IFontBuilder FrownOpenRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF57A");
        }

        public IFontBuilder FutbolRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1E3");
        }

        public IFontBuilder GemRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF3A5");
        }

        /// <summary>
        /// U+F57F. With the thirteen Grin forms that follow, it makes an unbroken run, so
        /// GrinWinkRegular, thirteen methods on, is U+F57F + 13 = U+F58C.
        /// </summary>
        public IFontBuilder GrimaceRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF57F");
        }

        public IFontBuilder GrinRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF580");
        }

        public IFontBuilder GrinAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF581");
        }

        public IFontBuilder GrinBeamRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF582");
        }

        public IFontBuilder GrinBeamSweatRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF583");
        }

        public IFontBuilder GrinHeartsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF584");
        }

        public IFontBuilder GrinSquintRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF585");
        }

        public IFontBuilder GrinSquintTearsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF586");
        }

        public IFontBuilder GrinStarsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF587");
        }

        public IFontBuilder GrinTearsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF588");
        }

        public IFontBuilder GrinTongueRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF589");
        }

        public IFontBuilder GrinTongueSquintRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF58A");
        }

        public IFontBuilder GrinTongueWinkRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF58B");
        }

        public IFontBuilder GrinWinkRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF58C");
        }

        /// <summary>
        /// The seven single-word Hand forms fill U+F255 to U+F25B, one each, but out of name order:
        /// Rock U+F255, Paper U+F256, Scissors U+F257, Lizard U+F258, Spock U+F259, Pointer U+F25A
        /// and Peace U+F25B.
        /// </summary>
        public IFontBuilder HandLizardRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF258");
        }

        public IFontBuilder HandPaperRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF256");
        }

        public IFontBuilder HandPeaceRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF25B");
        }

        /// <summary>
        /// The four pointing forms use U+F0A4 to U+F0A7 in an order unlike the methods: Down
        /// U+F0A7, Left U+F0A5, Right U+F0A4, Up U+F0A6.
        /// </summary>
        public IFontBuilder HandPointDownRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0A7");
        }

        public IFontBuilder HandPointLeftRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0A5");
        }

        public IFontBuilder HandPointRightRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0A4");
        }

        public IFontBuilder HandPointUpRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0A6");
        }

        public IFontBuilder HandPointerRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF25A");
        }

        public IFontBuilder HandRockRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF255");
        }

        public IFontBuilder HandScissorsRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF257");
        }

        public IFontBuilder HandSpockRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF259");
        }

        public IFontBuilder HandshakeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2B5");
        }

        public IFontBuilder HddRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0A0");
        }

        /// <summary>
        /// U+F004 is the lowest string in the class; U+F005 and U+F007 further down are next above
        /// it.
        /// </summary>
        public IFontBuilder HeartRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF004");
        }

        public IFontBuilder HospitalRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0F8");
        }

        public IFontBuilder HourglassRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF254");
        }

        public IFontBuilder IdBadgeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2C1");
        }

        public IFontBuilder IdCardRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2C2");
        }

        public IFontBuilder ImageRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF03E");
        }

        public IFontBuilder ImagesRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF302");
        }

        public IFontBuilder KeyboardRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF11C");
        }

        /// <summary>
        /// The Kiss forms U+F596 to U+F598 and the four Laugh forms after them continue without a
        /// gap to U+F59C: seven consecutive methods on seven consecutive codes.
        /// </summary>
        public IFontBuilder KissRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF596");
        }

        public IFontBuilder KissBeamRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF597");
        }

        public IFontBuilder KissWinkHeartRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF598");
        }

        public IFontBuilder LaughRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF599");
        }

        public IFontBuilder LaughBeamRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF59A");
        }

        public IFontBuilder LaughSquintRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF59B");
        }

        public IFontBuilder LaughWinkRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF59C");
        }

        public IFontBuilder LemonRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF094");
        }

        public IFontBuilder LifeRingRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1CD");
        }

        public IFontBuilder LightbulbRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0EB");
        }

        public IFontBuilder ListAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF022");
        }

        public IFontBuilder MapRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF279");
        }

        /// <summary>
        /// The base is U+F11A, while its Blank and RollingEyes forms just below are the adjacent
        /// U+F5A4 and U+F5A5.
        /// </summary>
        public IFontBuilder MehRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF11A");
        }

        public IFontBuilder MehBlankRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5A4");
        }

        public IFontBuilder MehRollingEyesRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5A5");
        }

        public IFontBuilder MinusSquareRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF146");
        }

        public IFontBuilder MoneyBillAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF3D1");
        }

        public IFontBuilder MoonRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF186");
        }

        public IFontBuilder NewspaperRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1EA");
        }

        public IFontBuilder ObjectGroupRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF247");
        }

        public IFontBuilder ObjectUngroupRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF248");
        }

        public IFontBuilder PaperPlaneRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF1D8");
        }

        /// <summary>
        /// Pause U+F28B and Stop U+F28D, separated in the file, sit two codes apart, while Play
        /// between them is U+F144.
        /// </summary>
        public IFontBuilder PauseCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF28B");
        }

        public IFontBuilder PlayCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF144");
        }

        public IFontBuilder PlusSquareRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0FE");
        }

        public IFontBuilder QuestionCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF059");
        }

        public IFontBuilder RegisteredRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF25D");
        }

        public IFontBuilder SadCryRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5B3");
        }

        public IFontBuilder SadTearRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5B4");
        }

        public IFontBuilder SaveRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0C7");
        }

        public IFontBuilder ShareSquareRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF14D");
        }

        /// <summary>
        /// The three Smile forms use U+F118, U+F5B8 and U+F4DA, so the Wink form's code is below
        /// the Beam form's.
        /// </summary>
        public IFontBuilder SmileRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF118");
        }

        public IFontBuilder SmileBeamRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5B8");
        }

        public IFontBuilder SmileWinkRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF4DA");
        }

        public IFontBuilder SnowflakeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2DC");
        }

        public IFontBuilder SquareRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF0C8");
        }

        /// <summary>
        /// The Half form is U+F089, far from the base's U+F005.
        /// </summary>
        public IFontBuilder StarRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF005");
        }

        public IFontBuilder StarHalfRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF089");
        }

        public IFontBuilder StickyNoteRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF249");
        }

        public IFontBuilder StopCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF28D");
        }

        public IFontBuilder SunRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF185");
        }

        public IFontBuilder SurpriseRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5C2");
        }

        /// <summary>
        /// Down is U+F165, one above Up's U+F164 on the next method, the reverse of their order in
        /// the file.
        /// </summary>
        public IFontBuilder ThumbsDownRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF165");
        }

        public IFontBuilder ThumbsUpRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF164");
        }

        public IFontBuilder TimesCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF057");
        }

        public IFontBuilder TiredRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF5C8");
        }

        public IFontBuilder TrashAltRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2ED");
        }

        /// <summary>
        /// Same string, U+F007, as UserSolid; the Circle form after it is U+F2BD.
        /// </summary>
        public IFontBuilder UserRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF007");
        }

        public IFontBuilder UserCircleRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2BD");
        }

        /// <summary>
        /// Close is U+F410 and stands apart, while Maximize, Minimize and Restore run U+F2D0 to
        /// U+F2D2, one per method in file order.
        /// </summary>
        public IFontBuilder WindowCloseRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF410");
        }

        public IFontBuilder WindowMaximizeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2D0");
        }

        public IFontBuilder WindowMinimizeRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2D1");
        }

        public IFontBuilder WindowRestoreRegular()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeRegular, "\uF2D2");
        }
        #endregion

        #region unicode characters FontAwesomeSolid
        /// <summary>
        /// Solid region: every method passes FontFamily.FontAwesomeSolid. A Solid suffix appears
        /// only on names that also exist in the regular region: CalendarAlt, CheckCircle, Circle,
        /// Envelope, Eye, EyeSlash, FileExcel and User. Each of these has the same code point as
        /// its regular twin.
        /// </summary>
        public IFontBuilder ArrowDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF063");
        }

        /// <summary>
        /// U+F062, one below ArrowDown just above; the Chevron pair further on keeps the same
        /// Up-below-Down order, U+F077 and U+F078.
        /// </summary>
        public IFontBuilder ArrowUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF062");
        }

        /// <summary>
        /// H is U+F337 and V on the next method U+F338, adjacent in method order.
        /// </summary>
        public IFontBuilder ArrowsAltH()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF337");
        }

        public IFontBuilder ArrowsAltV()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF338");
        }

        public IFontBuilder Asterisk()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF069");
        }

        public IFontBuilder BalanceScale()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF24E");
        }

        /// <summary>
        /// Twin of CalendarAltRegular: the same U+F073, told apart only by the solid family.
        /// </summary>
        public IFontBuilder CalendarAltSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF073");
        }

        /// <summary>
        /// U+F00C; Times near the end of the region is U+F00D, adjacent in code though far apart in
        /// the file.
        /// </summary>
        public IFontBuilder Check()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF00C");
        }

        /// <summary>
        /// Twin of CheckCircleRegular on U+F058.
        /// </summary>
        public IFontBuilder CheckCircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF058");
        }

        public IFontBuilder ChevronDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF078");
        }

        public IFontBuilder ChevronUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF077");
        }

        /// <summary>
        /// Twin of CircleRegular on U+F111.
        /// </summary>
        public IFontBuilder CircleSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF111");
        }

        /// <summary>
        /// Twin of EnvelopeRegular on U+F0E0.
        /// </summary>
        public IFontBuilder EnvelopeSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0E0");
        }

        public IFontBuilder Eraser()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF12D");
        }

        /// <summary>
        /// Circle form U+F06A, Triangle form U+F071 on the next method, and InfoCircle later
        /// U+F05A: the Circle forms of different words are not grouped by code.
        /// </summary>
        public IFontBuilder ExclamationCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF06A");
        }

        public IFontBuilder ExclamationTriangle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF071");
        }

        /// <summary>
        /// Twin of EyeSlashRegular on U+F070; EyeSolid after it is the twin of EyeRegular on
        /// U+F06E, so in this region Slash comes first in the file.
        /// </summary>
        public IFontBuilder EyeSlashSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF070");
        }

        public IFontBuilder EyeSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF06E");
        }

        /// <summary>
        /// Twin of FileExcelRegular on U+F1C3.
        /// </summary>
        public IFontBuilder FileExcelSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF1C3");
        }

        public IFontBuilder Globe()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0AC");
        }

        public IFontBuilder Hashtag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF292");
        }

        public IFontBuilder InfoCircle()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF05A");
        }

        /// <summary>
        /// Down, Left, Right and Up on U+F309 to U+F30C, rising one per method in file order, the
        /// same pattern as the regular ArrowAltCircle forms on U+F358 to U+F35B.
        /// </summary>
        public IFontBuilder LongArrowAltDown()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF309");
        }

        public IFontBuilder LongArrowAltLeft()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF30A");
        }

        public IFontBuilder LongArrowAltRight()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF30B");
        }

        public IFontBuilder LongArrowAltUp()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF30C");
        }

        public IFontBuilder Magic()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0D0");
        }

        public IFontBuilder MapMarker()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF041");
        }

        public IFontBuilder Pen()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF304");
        }

        public IFontBuilder Phone()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF095");
        }

        /// <summary>
        /// U+F45C, not the U+F0C8 used by SquareRegular, so despite the shared word it is no twin
        /// and carries no suffix.
        /// </summary>
        public IFontBuilder SquareFull()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF45C");
        }

        /// <summary>
        /// Tags on the next method is U+F02C, one above this U+F02B, so singular and plural are
        /// adjacent.
        /// </summary>
        public IFontBuilder Tag()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF02B");
        }

        public IFontBuilder Tags()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF02C");
        }

        public IFontBuilder Times()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF00D");
        }

        public IFontBuilder Undo()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF0E2");
        }

        /// <summary>
        /// U+F406, and UserCheck after it U+F4FC; neither is near the U+F007 of UserSolid.
        /// </summary>
        public IFontBuilder UserAlt()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF406");
        }

        public IFontBuilder UserCheck()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF4FC");
        }

        /// <summary>
        /// Twin of UserRegular on U+F007, the third-lowest string in the class.
        /// </summary>
        public IFontBuilder UserSolid()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF007");
        }

        public IFontBuilder WeightHanging()
        {
            return new FontBuilder(pdfBuilder, FontFamily.FontAwesomeSolid, "\uF5CD");
        }
        #endregion
    }
}

/*
 * Maps a nested object describing one goods listing: Rootobject wraps Initdataobj, which fans out
 * to Goods, Mall, Reviews, coupon data under Lisboninfo, share details and query values. No
 * property in these classes is numeric; prices, counts and sizes are all strings and flags are
 * mostly bools, so callers parse before any arithmetic or comparison. A nested object or array
 * missing from the input stays null and a missing bool reads as false, so a path such as
 * initDataObj.goods.skus needs a null check at each step. The classes only hold values and carry
 * no behaviour.
 */
using Newtonsoft.Json;
namespace Pdd.Model.Pdd
{
    public class PddZhuaQuModel
    {
        //拼多多自动化类型
        public class Rootobject
        {
            public bool isServerRendered { get; set; }
            public bool isFinishInitLoading { get; set; }
            /// <summary>
            /// accessToken and errorRedirectUrl are held as plain strings; nothing in these classes
            /// reads or checks them.
            /// </summary>
            public string accessToken { get; set; }
            public string errorRedirectUrl { get; set; }
            /// <summary>
            /// initDataObj carries all goods, mall, review and coupon content; lisbonData beside it
            /// maps to an empty class, so with Json.NET's default settings every key under it is
            /// skipped.
            /// </summary>
            public Initdataobj initDataObj { get; set; }
            public Lisbondata lisbonData { get; set; }
        }

        public class Initdataobj
        {
            public bool isWhite { get; set; }
            public Goods goods { get; set; }
            public Mall mall { get; set; }
            public Reviews reviews { get; set; }
            public Extradata extraData { get; set; }
            public Lisboninfo lisbonInfo { get; set; }
            public Shareuserinfo shareUserInfo { get; set; }
            public Queries queries { get; set; }
            public bool isPennyLotteryTest { get; set; }
            public string riskScriptURL { get; set; }
            public string newHeaderType { get; set; }
            public bool isShowGoodsVideo { get; set; }
            public bool isGoodsDesc { get; set; }
            public bool isShowGoodsDetailListMore { get; set; }
            public bool isLocalGroupAnimationTest { get; set; }
            public bool isGroupPopUp { get; set; }
            public bool isLotteryTipsBottomBarTest { get; set; }
            public bool isLotteryOpenGroupText { get; set; }
            /// <summary>
            /// isFromGroupTest and isNewDuoDuoType also exist on Extradata; each pair binds from
            /// its own object and nothing keeps the copies equal.
            /// </summary>
            public bool isFromGroupTest { get; set; }
            public bool isSingleGroupCardUiTest { get; set; }
            public bool isFailingGroup { get; set; }
            public bool isNewDuoDuoType { get; set; }
            public bool isNewLotteryResultPage { get; set; }
            public bool isOrderRemarkTest { get; set; }
            public bool isShowGoodsNewHeader { get; set; }

        }

        /// <summary>
        /// Goods keeps the listing flat; since prices are strings, ordinal comparison puts "10"
        /// before "9.9", so parse them before sorting or comparing.
        /// </summary>
        public class Goods
        {
            /// <summary>
            /// serverTime also appears on Promotionbanner; the two copies are read from different
            /// objects and are not linked.
            /// </summary>
            public string serverTime { get; set; }
            public string allowedRegions { get; set; }
            /// <summary>
            /// catID and catID1 to catID3 are four independent strings; none is derived from
            /// another here.
            /// </summary>
            public string catID { get; set; }
            public string country { get; set; }
            public string warehouse { get; set; }
            public string goodsDesc { get; set; }
            public string goodsID { get; set; }
            public string goodsName { get; set; }
            public string shareDesc { get; set; }
            public string goodsType { get; set; }
            /// <summary>
            /// localGroupsTotal and hasLocalGroup are read separately rather than derived from this
            /// array, so they can disagree with localGroups.Length.
            /// </summary>
            public Localgroup[] localGroups { get; set; }
            public bool hasLocalGroup { get; set; }
            public string bannerHeight { get; set; }
            /// <summary>
            /// topGallery and viewImageData are plain string arrays, whereas each detailGallery
            /// entry carries a url with width and height.
            /// </summary>
            public string[] topGallery { get; set; }
            public string[] viewImageData { get; set; }
            public Detailgallery[] detailGallery { get; set; }
            public string mallID { get; set; }
            public string marketPrice { get; set; }
            /// <summary>
            /// Each Grouptype keeps requireNum, price, totalPrice and deltaPrice as strings; Goods
            /// has its own deltaPrice, bound independently.
            /// </summary>
            public Grouptype[] groupTypes { get; set; }
            /// <summary>
            /// Sku.isOnSale is a string, while isOnSale, isGoodsOnSale and isSkuOnSale on Goods are
            /// bools, so the on-sale test differs by level.
            /// </summary>
            public Sku[] skus { get; set; }
            public string thumbUrl { get; set; }
            public string hdThumbUrl { get; set; }
            public string luckyEndTime { get; set; }
            public string luckyStartTime { get; set; }
            public string luckyStatus { get; set; }
            public string eventType { get; set; }
            public bool isOnSale { get; set; }
            public bool isGoodsOnSale { get; set; }
            public bool isWithdrawnBadGoods { get; set; }
            public string imageForbadGoods { get; set; }
            public bool isSkuOnSale { get; set; }
            public bool isRefundable { get; set; }
            /// <summary>
            /// isApp, isFreshmanApp and isPreSale are strings despite the is-prefix, so they are
            /// tested as text rather than as bools.
            /// </summary>
            public string isApp { get; set; }
            public string isFreshmanApp { get; set; }
            public string isPreSale { get; set; }
            public string sales { get; set; }
            public string sideSalesTip { get; set; }
            public bool hasAddress { get; set; }
            public string catID1 { get; set; }
            public string catID2 { get; set; }
            public string catID3 { get; set; }
            public bool eventComing { get; set; }
            public bool eventComingIn3Minutes { get; set; }
            public bool spikeComingIn3Minutes { get; set; }
            public bool isMutiGroup { get; set; }
            public bool isNewUserGroup { get; set; }
            public bool isLottery { get; set; }
            public bool isFreeTrial { get; set; }
            public bool isDepositeGroup { get; set; }
            public bool isSpike { get; set; }
            public bool isSuperSpike { get; set; }
            public bool isGroupFree { get; set; }
            public bool isWelfareFree { get; set; }
            public bool isMTBZ { get; set; }
            public bool isCapitalGift { get; set; }
            public bool isCapitalGiftLottery { get; set; }
            public bool isTZYY { get; set; }
            public bool isSpikeComing { get; set; }
            public bool isHaitao { get; set; }
            public bool isAppNewerJoinGroup { get; set; }
            public string countryLogo { get; set; }
            public string deltaPrice { get; set; }
            public bool quickRefund { get; set; }
            public bool rv { get; set; }
            public bool useOnSalePrice { get; set; }
            /// <summary>
            /// Each price range is a max/min pair of separate strings, including the OnSale, InCent
            /// and old variants; nothing here checks min against max.
            /// </summary>
            public string maxNormalPrice { get; set; }
            public string minNormalPrice { get; set; }
            public string maxGroupPrice { get; set; }
            public string minGroupPrice { get; set; }
            public string maxOnSaleGroupPrice { get; set; }
            public string minOnSaleGroupPrice { get; set; }
            public string maxOnSaleGroupPriceInCent { get; set; }
            public string minOnSaleGroupPriceInCent { get; set; }
            public string maxOnSaleNormalPrice { get; set; }
            public string minOnSaleNormalPrice { get; set; }
            public string minTotalGroupPrice { get; set; }
            public string oldMinOnSaleGroupPriceInCent { get; set; }
            public string oldMaxOnSaleGroupPriceInCent { get; set; }
            /// <summary>
            /// skipGoodsIDs holds IDs as strings, the same type as goodsID, so they compare
            /// directly as text.
            /// </summary>
            public string[] skipGoodsIDs { get; set; }
            public string tag { get; set; }
            public Tagicon[] tagIcon { get; set; }
            /// <summary>
            /// isSecondHand, isMallDsr, hasSingleGroupCard, hasPromotion, appClientOnly and
            /// isColdGoods are strings too, unlike the bool flags above.
            /// </summary>
            public string isSecondHand { get; set; }
            public Promotionbanner promotionBanner { get; set; }
            public string isMallDsr { get; set; }
            public string hasSingleGroupCard { get; set; }
            public string hasPromotion { get; set; }
            public string appClientOnly { get; set; }
            public string isColdGoods { get; set; }
            public string mtbzActQuantity { get; set; }
            public string mtbzActTotalQuantity { get; set; }
            public string singleCardStatus { get; set; }
            public string singleCardCount { get; set; }
            /// <summary>
            /// Each Goodsproperty pairs one key with a values array, so one property can carry
            /// several strings.
            /// </summary>
            public Goodsproperty[] goodsProperty { get; set; }
            public string priceStyle { get; set; }
            /// <summary>
            /// quicklyExpire maps to an empty class, so reading keeps only whether the object was
            /// present, as non-null.
            /// </summary>
            public Quicklyexpire quicklyExpire { get; set; }
            public Usernoticedynamic userNoticeDynamic { get; set; }
            public string defaultProvinceId { get; set; }
            /// <summary>
            /// mallService repeats isHaitao, which Goods also holds; the two bools are read from
            /// different objects.
            /// </summary>
            public Mallservice mallService { get; set; }
            public bool showMallRecommend { get; set; }
            public bool showGoodsRecommend { get; set; }
            public string localGroupsTotal { get; set; }
            public bool isLocalGroupPopup { get; set; }
        }

        public class Promotionbanner
        {
            public string serverTime { get; set; }
        }

        public class Quicklyexpire
        {
        }

        public class Usernoticedynamic
        {
            public string notice { get; set; }
            public string notice_type { get; set; }
            /// <summary>
            /// priority is a string, so ordering notices by it needs parsing; as text "10" sorts
            /// before "2".
            /// </summary>
            public string priority { get; set; }
        }

        public class Mallservice
        {
            public bool isHaitao { get; set; }
            public string goodsCountry { get; set; }
            public string goodsWarehouse { get; set; }
            /// <summary>
            /// Service uses snake_case keys such as top_type and navigation_url; the underscores
            /// are part of the names a serializer matches, so keep them when renaming.
            /// </summary>
            public Service[] service { get; set; }
        }

        public class Service
        {
            public string id { get; set; }
            public string type { get; set; }
            public string desc { get; set; }
            public string top { get; set; }
            public string top_type { get; set; }
            public string navigation { get; set; }
            public string navigation_url { get; set; }
        }

        public class Localgroup
        {
            public string groupOrderID { get; set; }
            public string cityName { get; set; }
            public string nickname { get; set; }
            public string avatar { get; set; }
            public string uid { get; set; }
            /// <summary>
            /// requireNum and usersNum are strings; arithmetic on them, such as "3" minus "1"
            /// giving 2, works only after both are parsed.
            /// </summary>
            public string requireNum { get; set; }
            public string usersNum { get; set; }
            public string expireTime { get; set; }
            public bool isMyGroup { get; set; }
        }

        public class Detailgallery
        {
            public string url { get; set; }
            /// <summary>
            /// width and height are strings; an aspect ratio from "750" and "1000" comes to 0.75
            /// only after both are parsed.
            /// </summary>
            public string width { get; set; }
            public string height { get; set; }
        }

        public class Grouptype
        {
            public string requireNum { get; set; }
            public string price { get; set; }
            public string totalPrice { get; set; }
            public string deltaPrice { get; set; }
            public string groupID { get; set; }
            public string startTime { get; set; }
            public string endTime { get; set; }
            public string orderLimit { get; set; }
        }

        public class Sku
        {
            public string skuID { get; set; }
            /// <summary>
            /// quantity, initQuantity, soldQuantity and limitQuantity are separate strings; none is
            /// computed from another here.
            /// </summary>
            public string quantity { get; set; }
            public string initQuantity { get; set; }
            public string isOnSale { get; set; }
            public string soldQuantity { get; set; }
            /// <summary>
            /// specs lists spec_key and spec_value pairs, so one sku can carry several.
            /// </summary>
            public Spec[] specs { get; set; }
            public string thumbUrl { get; set; }
            public string limitQuantity { get; set; }
            public string normalPrice { get; set; }
            public string groupPrice { get; set; }
            public string oldGroupPrice { get; set; }
        }

        public class Spec
        {
            public string spec_key { get; set; }
            public string spec_value { get; set; }
        }

        public class Tagicon
        {
            public string id { get; set; }
            public string url { get; set; }
            public string width { get; set; }
            public string height { get; set; }
        }

        public class Goodsproperty
        {
            public string key { get; set; }
            public string[] values { get; set; }
        }

        public class Mall
        {
            /// <summary>
            /// mallID here, on Goods and on each coupon is bound independently; nothing ties the
            /// copies to one value.
            /// </summary>
            public string mallID { get; set; }
            public string mallName { get; set; }
            public string logo { get; set; }
            public string chatEnable { get; set; }
            public string soldQuantity { get; set; }
            public string salesTip { get; set; }
            public string goodsNum { get; set; }
            public string goodsNumDesc { get; set; }
            public bool isShowDsrPercent { get; set; }
        }

        public class Reviews
        {
            public string goodsID { get; set; }
            /// <summary>
            /// commentsAmount, commentNumText and outerReviewNum are independent strings, not
            /// counts taken from detailList.
            /// </summary>
            public string commentsAmount { get; set; }
            public Detaillist[] detailList { get; set; }
            public Taglist[] tagList { get; set; }
            public string commentNumText { get; set; }
            public string outerReviewNum { get; set; }
            public bool isShowReviewsRecommend { get; set; }
        }

        public class Detaillist
        {
            /// <summary>
            /// index, stars, time and time2 are strings; orderSpecs holds key and value pairs for
            /// each entry.
            /// </summary>
            public string index { get; set; }
            public string stars { get; set; }
            public string avatar { get; set; }
            public string name { get; set; }
            public string uid { get; set; }
            public string comment { get; set; }
            public string time { get; set; }
            public string time2 { get; set; }
            public Orderspec[] orderSpecs { get; set; }
        }

        public class Orderspec
        {
            public string key { get; set; }
            public string value { get; set; }
        }

        public class Taglist
        {
            public string id { get; set; }
            /// <summary>
            /// positive, level and number are strings, so any boolean or numeric use needs parsing
            /// first.
            /// </summary>
            public string positive { get; set; }
            public string level { get; set; }
            public string name { get; set; }
            public string number { get; set; }
            public string text { get; set; }
        }

        public class Extradata
        {
            public string host { get; set; }
            public bool isNativePlatform { get; set; }
            public bool isNewDuoDuoType { get; set; }
            public bool isFromGroupTest { get; set; }
        }

        /// <summary>
        /// Coupons appear at two depths: mallCoupons here as Mallcoupon1 and app.mallCoupons as
        /// Mallcoupon; the two classes have identical members, so a change to one should be copied
        /// to the other to keep both paths alike.
        /// </summary>
        public class Lisboninfo
        {
            public App app { get; set; }
            public Mallcoupon1[] mallCoupons { get; set; }
            public bool flowControl { get; set; }
        }

        public class App
        {
            public Mallcoupon[] mallCoupons { get; set; }
        }

        public class Mallcoupon
        {
            public string index { get; set; }
            public string batchID { get; set; }
            public string batchName { get; set; }
            public string mallID { get; set; }
            public string startTime { get; set; }
            public string endTime { get; set; }
            /// <summary>
            /// startTime, endTime and their ForToast variants are four separate strings; none is
            /// derived from another.
            /// </summary>
            public string startTimeForToast { get; set; }
            public string endTimeForToast { get; set; }
            /// <summary>
            /// discount and minAmount are strings; comparing either with a number needs both sides
            /// parsed first.
            /// </summary>
            public string discount { get; set; }
            public string minAmount { get; set; }
            public string couponDisableText { get; set; }
            /// <summary>
            /// canReceived is a bool while canTakenCount is a string; they are read separately and
            /// may disagree.
            /// </summary>
            public bool canReceived { get; set; }
            public string canTakenCount { get; set; }
            public string displayType { get; set; }
            public string rules { get; set; }
            public bool isCommodityCoupon { get; set; }
        }

        public class Mallcoupon1
        {
            public string index { get; set; }
            public string batchID { get; set; }
            public string batchName { get; set; }
            public string mallID { get; set; }
            public string startTime { get; set; }
            public string endTime { get; set; }
            public string startTimeForToast { get; set; }
            public string endTimeForToast { get; set; }
            public string discount { get; set; }
            public string minAmount { get; set; }
            public string couponDisableText { get; set; }
            public bool canReceived { get; set; }
            public string canTakenCount { get; set; }
            public string displayType { get; set; }
            public string rules { get; set; }
            public bool isCommodityCoupon { get; set; }
        }

        public class Shareuserinfo
        {
            public string avatar { get; set; }
            public string nickname { get; set; }
        }

        public class Queries
        {
            /// <summary>
            /// share_uin, _wv, _wvx and the other query names keep snake_case and leading
            /// underscores, which are part of the matched names.
            /// </summary>
            public string share_uin { get; set; }
            public string goods_id { get; set; }
            public string share_uid { get; set; }
            public string page_from { get; set; }
            public string _wv { get; set; }
            public string _wvx { get; set; }
            public string refer_share_id { get; set; }
            public string refer_share_uid { get; set; }
            public string refer_share_channel { get; set; }
        }

        public class Lisbondata
        {
        }


    }
}

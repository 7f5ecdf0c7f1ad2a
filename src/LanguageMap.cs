/*
 * Builds an in-memory table of localized UI strings keyed by integer id and hands them out by id.
 * Init fills the dictionary with 37 Word entries, each carrying one string per language field, and
 * GetWord then looks an id up and returns the stored Word instance. Init has to run before any
 * GetWord call, since the dictionary starts empty. It can run only once, because Dictionary.Add
 * throws on a key that already exists. Ids are not contiguous: every id from 1 to 31 is present,
 * plus 36–38 and 42–44.
 */
using System.Collections.Generic;
using UnityEngine;
public class LanguageMap : Singleton<LanguageMap>
{
    /// <summary>
    /// Init is the only writer of this id-to-Word table. GetWord returns the stored Word objects
    /// themselves, so a caller that edits a returned Word changes it for every later lookup of that
    /// id.
    /// </summary>
    Dictionary<int, Word> map = new Dictionary<int, Word>();

    /// <summary>
    /// Scratch reference reused while Init builds each entry; after Init it still points at the
    /// entry stored under id 38, because a fresh Word is created for every id rather than one
    /// object being reused.
    /// </summary>
    public Word tempWord;
    /// <summary>
    /// Every block follows the same order: create a new Word, set its language fields, then Add it
    /// under an id. A new Word per block is required, since Word is a reference type and reusing
    /// one object would leave every id pointing at the last block's text.
    /// </summary>
    public void Init()
    {
        // Ids 1 to 5 hold the labels Level 1 to Level 5, so for these five ids the id equals the
        // level number.
        tempWord = new Word();
        tempWord.chinese = "关卡1";
        tempWord.english = "Level 1";
        tempWord.xibanya = "Nivel 1";
        tempWord.eluosi = "Уровень 1";
        tempWord.alabo  = "مستوى 1";
        tempWord.Faguo  = "Niveau 1";
        tempWord.deguo  = "Level 1";
        tempWord.yidali = "Grado 1";
        tempWord.puyu = "Posição 1";
        // A duplicate id makes Add throw ArgumentException, so each id literal in this method must
        // stay unique.
        map.Add(1, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 2";
        tempWord.chinese = "关卡2";
        tempWord.xibanya = "Nivel 2";
        tempWord.eluosi = "Уровень 2";
        tempWord.alabo = "مستوى 2";
        tempWord.Faguo = "Niveau 2";
        tempWord.deguo = "Level 2";
        tempWord.yidali = "Grado 2";
        tempWord.puyu = "Posição 2";
        map.Add(2, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 3";
        tempWord.chinese = "关卡3";
        tempWord.xibanya = "Nivel 3";
        tempWord.eluosi = "Уровень 3";
        tempWord.alabo = "مستوى 3";
        tempWord.Faguo = "Niveau 3";
        tempWord.deguo = "Level 3";
        tempWord.yidali = "Grado 3";
        tempWord.puyu = "Posição 3";
        map.Add(3, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 4";
        tempWord.chinese = "关卡4";
        tempWord.xibanya = "Nivel 4";
        tempWord.eluosi = "Уровень 4";
        tempWord.alabo = "مستوى 4";
        tempWord.Faguo = "Niveau 4";
        tempWord.deguo = "Level 4";
        tempWord.yidali = "Grado 4";
        tempWord.puyu = "Posição 4";
        map.Add(4, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 5";
        tempWord.chinese = "关卡5";
        tempWord.xibanya = "Nivel 5";
        tempWord.eluosi = "Уровень 5";
        tempWord.alabo ="مستوى 5";
        tempWord.Faguo = "Niveau 5";
        tempWord.deguo = "Level 5";
        tempWord.yidali = "Grado 5";
        tempWord.puyu = "Posição 5";
        map.Add(5, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 6";
        tempWord.chinese = "关卡6";
        tempWord.xibanya = "Nivel 6";
        tempWord.eluosi = "Уровень 6";
        tempWord.alabo = "مستوى 6";
        tempWord.Faguo = "Niveau 6";
        tempWord.deguo = "Level 6";
        tempWord.yidali = "Grado 6";
        tempWord.puyu = "Posição 6";
        // From Level 6 on the ids jump: Level 6 and 7 use 29 and 30, and Level 8 to 10 use 42 to
        // 44, so code asking for a level label must map the level number to these ids.
        map.Add(29, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 7";
        tempWord.chinese = "关卡7";
        tempWord.xibanya = "Nivel 7";
        tempWord.eluosi = "Уровень 7";
        tempWord.alabo = "مستوى 7";
        tempWord.Faguo = "Niveau 7";
        tempWord.deguo = "Level 7";
        tempWord.yidali = "Grado 7";
        tempWord.puyu = "Posição 7";
        // Id 30 holds Level 7; id 31, the next number, is the second ads-removal entry further
        // down.
        map.Add(30, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 8";
        tempWord.chinese = "关卡8";
        tempWord.xibanya = "Nivel 8";
        tempWord.eluosi = "Уровень 8";
        tempWord.alabo = "مستوى 8";
        tempWord.Faguo = "Niveau 8";
        tempWord.deguo = "Level 8";
        tempWord.yidali = "Grado 8";
        tempWord.puyu = "Posição 8";
        // Level 8 is the first of three consecutive ids, 42, 43 and 44; GetWord(41) and
        // GetWord(45) both return null.
        map.Add(42, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 9";
        tempWord.chinese = "关卡9";
        tempWord.xibanya = "Nivel 9";
        tempWord.eluosi = "Уровень 9";
        tempWord.alabo = "مستوى 9";
        tempWord.Faguo = "Niveau 9";
        tempWord.deguo = "Level 9";
        tempWord.yidali = "Grado 9";
        tempWord.puyu = "Posição 9";
        map.Add(43, tempWord);

        tempWord = new Word();
        tempWord.english = "Level 10";
        tempWord.chinese = "关卡10";
        tempWord.xibanya = "Nivel 10";
        tempWord.eluosi = "Уровень 10";
        tempWord.alabo = "مستوى 10";
        tempWord.Faguo = "Niveau 10";
        tempWord.deguo = "Level 10";
        tempWord.yidali = "Grado 10";
        tempWord.puyu = "Posição 10";
        // Id 44 is the highest key in the table.
        map.Add(44, tempWord);

        // Ids 6 to 14 hold menu and settings labels; they follow the level labels in the source
        // but sit numerically between Level 5 and Level 6's id.
        tempWord = new Word();
        tempWord.english = "Language";
        tempWord.chinese = "语言";
        tempWord.xibanya = "Idioma";
        tempWord.eluosi = "Язык";
        tempWord.alabo  = "اللغة";
        tempWord.Faguo  = "Langue";
        tempWord.deguo  = "Sprache";
        tempWord.yidali = "Linguaggio";
        tempWord.puyu = "Língua";
        // Id 6 is the language label; all of its fields from xibanya to puyu are set, unlike ids
        // 11, 13 and 17.
        map.Add(6, tempWord);

        tempWord = new Word();
        tempWord.english = "Sound : Off";
        tempWord.chinese = "声音：关";
        tempWord.xibanya = "Sonido: No";
        tempWord.eluosi = "Звук: выкл.";
        tempWord.alabo  = "مستوى الصوت:مغلق";
        tempWord.Faguo  = "Son : Désactivé";
        tempWord.deguo  = "Ton: Aus";
        tempWord.yidali = "Suono: Vicino";
        tempWord.puyu = "Som: Desligado";
        // Ids 7 and 8 are a pair of sound-state labels, Off under 7 and On under 8, so a caller
        // picking by sound state has to use 7 for off and 8 for on.
        map.Add(7, tempWord);

        tempWord = new Word();
        tempWord.english = "Sound : On";
        tempWord.chinese = "声音：开";
        tempWord.xibanya = "Sonido: Sí";
        tempWord.eluosi = "Звук: вкл.";
        tempWord.alabo  = "مستوى الصوت:مفتوح";
        tempWord.Faguo  = "Son : Activé";
        tempWord.deguo  = "Ton: An";
        tempWord.yidali = "Suono: Aprire";
        tempWord.puyu = "Som: Posto";
        map.Add(8, tempWord);

        tempWord = new Word();
        tempWord.english = "LeaderBoard";
        tempWord.chinese = "排行榜";
        tempWord.xibanya = "Ranking";
        tempWord.eluosi = "Лучшие игроки";
        tempWord.alabo  = "المتصدرين";
        tempWord.Faguo  = "Classement";
        tempWord.deguo  = "Rangliste";
        tempWord.yidali = "Rango";
        tempWord.puyu = "Classe";
        // Ids 9 and 10 hold the leaderboard and achievements labels.
        map.Add(9, tempWord);

        tempWord = new Word();
        tempWord.english = "Achievements";
        tempWord.chinese = "成就";
        tempWord.xibanya = "Logros";
        tempWord.eluosi = "Достижения";
        tempWord.alabo  = "الإنجازات";
        tempWord.Faguo  = "Succès";
        tempWord.deguo  = "Errungenschaften";
        tempWord.yidali = "Raggiungimento";
        tempWord.puyu = "Sucesso";
        map.Add(10, tempWord);

        // Id 11 sets only the english and chinese fields; its other language fields stay at
        // whatever value Word gives them by default.
        tempWord = new Word();
        tempWord.english = "Contact us";
        tempWord.chinese = "联系我们";
        map.Add(11, tempWord);

        tempWord = new Word();
        tempWord.english = "Restore";
        tempWord.chinese = "恢复购买";
        tempWord.xibanya = "Restaurar";
        tempWord.eluosi = "Восстановить";
        tempWord.alabo  = "استعادة";
        tempWord.Faguo  = "Restaurer";
        tempWord.deguo  = "Wiederherstellen";
        tempWord.yidali = "Ripristinare";
        tempWord.puyu = "Restabelecer";
        map.Add(12, tempWord);

        // Id 13 is a multi-line credits block: each \n in the concatenated literals becomes a line
        // break, and runs of \n\n\n leave blank lines between sections.
        tempWord = new Word();
        tempWord.english = "Developed by \n\nNimbus Works" +
            "\n\n\nUI Design\n\nZhao Liu" +
            "\n\n\nEmail: contact@nimbusworks.example" +
            "\n\n\nSpecial Thanks\n\nZhang San\nLi Si";

        // The chinese credits text has one line more than the english text. As with id 11, no
        // other language fields are set for id 13.
        tempWord.chinese = "Developed by \n\nNimbus Works" +
            "\n\n\nUI设计\n\n赵六" +
            "\n\n\n电子邮件: contact@nimbusworks.example" +
            "\n\nqq群: 000000000" +
            "\n\n\n特别鸣谢\n\n张三\n李四";
        map.Add(13, tempWord);

        tempWord = new Word();
        tempWord.english = "Hold";
        tempWord.chinese = "按住";
        tempWord.xibanya = "Mantén pulsado";
        tempWord.eluosi = "Жми";
        tempWord.alabo  = "احتفظ";
        tempWord.Faguo  = "Maintenir appuyé";
        tempWord.deguo  = "Halten";
        tempWord.yidali = "Contenere";
        tempWord.puyu = "Agarrar";
        map.Add(14, tempWord);


        // Ids 15 and 16 contain the literal token {NeedStar}, which this table stores unreplaced.
        // Whoever displays the text has to substitute the required star count, for example turning
        // it into "Collect 12 Stars to Unlock" for 12.
        tempWord = new Word();
        tempWord.english = "Collect {NeedStar} Stars to Unlock";
        tempWord.chinese = "嘿！你还没有解锁此关卡哦！收集{NeedStar}颗星解锁关卡！";
        tempWord.xibanya = "Se desbloquea con {NeedStar} estrellas";
        tempWord.eluosi = "Собрать {NeedStar} звезд";
        tempWord.alabo = "جمع{NeedStar} من النجوم حتى تتمكن من الفنح ";
        tempWord.Faguo = "Collectez {NeedStar} Étoiles pour Débloquer";
        tempWord.deguo = "Sammle {NeedStar} Sterne zum Entsperren";
        tempWord.yidali = "Colleziona {NeedStar} Stelle per sbloccare";
        tempWord.puyu = "Colete Estrelas {NeedStar} para Desbloquear";
        map.Add(15, tempWord);

        // Id 16 repeats id 15's text in every field except chinese, which differs between the two
        // entries.
        tempWord = new Word();
        tempWord.english = "Collect {NeedStar} Stars to Unlock";
        tempWord.chinese = "收集{NeedStar}颗星星永久解锁";
        tempWord.xibanya = "Se desbloquea con {NeedStar} estrellas";
        tempWord.eluosi = "Собрать {NeedStar} звезд";
        tempWord.alabo = "جمع{NeedStar} من النجوم حتى تتمكن من الفنح ";
        tempWord.Faguo = "Collectez {NeedStar} Étoiles pour Débloquer";
        tempWord.deguo = "Sammle {NeedStar} Sterne zum Entsperren";
        tempWord.yidali = "Colleziona {NeedStar} Stelle per sbloccare";
        tempWord.puyu = "Colete Estrelas {NeedStar} para Desbloquear";
        map.Add(16, tempWord);

        // Id 17 sets only english, chinese and puyu; the remaining fields keep Word's defaults.
        tempWord = new Word();
        tempWord.english = "Unlock";
        tempWord.chinese = "临时解锁";
        tempWord.puyu = "Desbloquear";
        map.Add(17, tempWord);

        // Ids 18 and 25 match in every field except chinese, so the two loading entries read the
        // same outside that field.
        tempWord = new Word();
        tempWord.english = "Loading...";
        tempWord.chinese = "广告正在加载 ...";
        tempWord.xibanya = "Cargando...";
        tempWord.eluosi = "Загрузка...";
        tempWord.alabo = "جاري التحميل...";
        tempWord.Faguo = "Chargement...";
        tempWord.deguo = "Lade...";
        tempWord.yidali = "Caricamento in corso…";
        tempWord.puyu = "Carregando…";
        map.Add(18, tempWord);


        // Ids 19 and 38 share their translations in every field except english and chinese.
        tempWord = new Word();
        tempWord.english = "Get 10 free";
        tempWord.chinese = "免费 +10 生命";
        tempWord.xibanya = "Obtén 10 vidas gratis";
        tempWord.eluosi = "+10 бесплатных жизней";
        tempWord.alabo = "احصل على 10 حياة مجانية";
        tempWord.Faguo = "Obtenez 10 vies gratuites";
        tempWord.deguo = "Bekomme 10 gratis Leben";
        tempWord.yidali = "Ottieni 10 vite gratuite";
        tempWord.puyu = "Receba 10 vidas grátis";
        map.Add(19, tempWord);


        // Ids 20 and 31 carry the same ads-removal text in all fields but chinese.
        tempWord = new Word();
        tempWord.english = "Infinite Lives & Ads Removal";
        tempWord.chinese = "购买无限生命和去广告";
        tempWord.xibanya = "Vidas infinitas y sin anuncios";
        tempWord.eluosi = "Жизнь ∞, реклама х";
        tempWord.alabo = "حياة لانهائية وإزالة الإعلانات";
        tempWord.Faguo = "Vies Infinies & Suppression des Pubs";
        tempWord.deguo = "Unendlich Leben & Entfernung von Werbung";
        tempWord.yidali = "Rimozione di Infinite Lives & Ads";
        tempWord.puyu = "Vidas Infinitos & Remoção de Anúncios ";
        map.Add(20, tempWord);

        // Ids 21 to 28 are consecutive, covering start, waiting, restart, get-life, loading and
        // purchase-result labels.
        tempWord = new Word();
        tempWord.english = "Start";
        tempWord.chinese = "开始游戏";
        tempWord.xibanya = "Comenzar";
        tempWord.eluosi = "Начать";
        tempWord.alabo = "بداية";
        tempWord.Faguo = "Go";
        tempWord.deguo = "Start";
        tempWord.yidali = "Inizio";
        tempWord.puyu = "Começar";
        map.Add(21, tempWord);

        tempWord = new Word();
        tempWord.english = "Wait a moment you will get 10 lifes";
        tempWord.chinese = "生命将在3分钟后恢复";
        tempWord.xibanya = "Espera para obtener 10 vidas";
        tempWord.eluosi = "Через пару минут добавится 10 жизней";
        tempWord.alabo = "انتظر لحظة ستحصل على 10 من الحياة";
        tempWord.Faguo = "Attendez un moment pour obtenir 10 vies";
        tempWord.deguo = "Einen Moment bitte, du bekommst 10 Leben";
        tempWord.yidali = "Aspetta un attimo! Otterrai 10 vite!";
        tempWord.puyu = "Espere um momento! Você terá 10 vidas";
        map.Add(22, tempWord);

        tempWord = new Word();
        tempWord.english = "Restart";
        tempWord.chinese = "重新开始";
        tempWord.xibanya = "Reiniciar";
        tempWord.eluosi = "Снова";
        tempWord.alabo = "إعادة البدء";
        tempWord.Faguo = "Recommencer";
        tempWord.deguo = "Neustart";
        tempWord.yidali = "Ricominciare";
        tempWord.puyu = "Reiniciar";
        map.Add(23, tempWord);

        tempWord = new Word();
        tempWord.english = "Get life";
        tempWord.chinese = "获取生命";
        tempWord.xibanya = "Obtener vidas";
        tempWord.eluosi = "Жизнь+";
        tempWord.alabo = "احصل على حياة";
        tempWord.Faguo = "Obtenir une vie";
        tempWord.deguo = "Erhalte Leben";
        tempWord.yidali = "Prendi vita";
        tempWord.puyu = "Ganhe vida";
        map.Add(24, tempWord);

        tempWord = new Word();
        tempWord.english = "Loading...";
        tempWord.chinese = "加载中...";
        tempWord.xibanya = "Cargando...";
        tempWord.eluosi = "Загрузка...";
        tempWord.alabo = "جاري التحميل...";
        tempWord.Faguo = "Chargement...";
        tempWord.deguo = "Lade...";
        tempWord.yidali = "Caricamento in corso…";
        tempWord.puyu = "Carregando…";
        map.Add(25, tempWord);

        // Ids 26 and 27 form a success/failure pair for purchases; a caller reports a purchase
        // result by choosing one of them.
        tempWord = new Word();
        tempWord.english = "Purchase Success";
        tempWord.chinese = "购买成功";
        tempWord.xibanya = "Compra completada";
        tempWord.eluosi = "Куплено";
        tempWord.alabo = "نجاح الشراء";
        tempWord.Faguo = "Achat Réussi";
        tempWord.deguo = "Kauf erfolgreich";
        tempWord.yidali = "Acquista successo";
        tempWord.puyu = "Sucesso de Compra";
        map.Add(26, tempWord);

        tempWord = new Word();
        tempWord.english = "Purchase failed";
        tempWord.chinese = "交易失败";
        tempWord.xibanya = "No se pudo completar la compra";
        tempWord.eluosi = "Покупка не прошла";
        tempWord.alabo = "الشراء لم ينجح";
        tempWord.Faguo = "Achat Échoué";
        tempWord.deguo = "Kauf fehlgeschlagen";
        tempWord.yidali = "Acquisto fallito";
        tempWord.puyu = "A compra falhou";
        map.Add(27, tempWord);
        // The block for id 28 starts right after id 27's Add; a new Word is still created first,
        // so id 27 keeps its own text.
        tempWord = new Word();
        tempWord.english = "Rate";
        tempWord.chinese = "去评论";
        tempWord.xibanya = "Reseñar";
        tempWord.eluosi = "Оценить";
        tempWord.alabo = "معدل";
        tempWord.Faguo = "Résumé";
        tempWord.deguo = "Rate";
        tempWord.yidali = "Segnare";
        tempWord.puyu = "Anotar";
        map.Add(28, tempWord);

        // Id 31 completes the unbroken run from 1 to 31; ids 32 to 35 are never added, so GetWord
        // returns null for them.
        tempWord = new Word();
        tempWord.english = "Infinite Lives & Ads Removal";
        tempWord.chinese = "无限生命和去广告";
        tempWord.xibanya = "Vidas infinitas y sin anuncios";
        tempWord.eluosi = "Жизнь ∞, реклама х";
        tempWord.alabo = "حياة لانهائية وإزالة الإعلانات";
        tempWord.Faguo = "Vies Infinies & Suppression des Pubs";
        tempWord.deguo = "Unendlich Leben & Entfernung von Werbung";
        tempWord.yidali = "Rimozione di Infinite Lives & Ads";
        tempWord.puyu = "Vidas Infinitos & Remoção de Anúncios ";
        map.Add(31, tempWord);


        // Id 36 is the generic error message; it and the following ids 37 and 38 are the last
        // entries added.
        tempWord = new Word();
        tempWord.english = "Opps! Something went wrong.Please try again.";
        tempWord.chinese = "广告尚未加载完毕，请稍后再试";
        tempWord.xibanya = "¡Algo ha fallado! Inténtalo de nuevo.";
        tempWord.eluosi = "Что-то пошло не так. Попробуй еще раз!";
        tempWord.alabo = "انتبه! هناك خطأ ما. حاول مرة اخرى.";
        tempWord.Faguo = "Ooups! Quelque chose s'est mal passé. Merci de réessayer.";
        tempWord.deguo = "Ups! Da lief etwas schief. Bitte versuche es noch einmal.";
        tempWord.yidali = "Opps! Qualcosa è andato storto. Per favore riprova.";
        tempWord.puyu = "Opps! Algo deu errado. Por favor, tente novamente.";
        map.Add(36, tempWord);

        tempWord = new Word();
        tempWord.english = "Done";
        tempWord.chinese = "完成";
        tempWord.xibanya = "Completado";
        tempWord.eluosi = "Сделано";
        tempWord.alabo = "تم ";
        tempWord.Faguo = "Terminé";
        tempWord.deguo = "Fertig";
        tempWord.yidali = "Finito";
        tempWord.puyu = "Está feito!";
        map.Add(37, tempWord);


        // Id 38 is the final Add, which is why tempWord references this entry once Init returns.
        tempWord = new Word();
        tempWord.english = "Get 10 free lives";
        tempWord.chinese = "成功恢复10生命";
        tempWord.xibanya = "Obtén 10 vidas gratis";
        tempWord.eluosi = "+10 бесплатных жизней";
        tempWord.alabo = "احصل على 10 حياة مجانية";
        tempWord.Faguo = "Obtenez 10 vies gratuites";
        tempWord.deguo = "Bekomme 10 gratis Leben";
        tempWord.yidali = "Ottieni 10 vite gratuite";
        tempWord.puyu = "Receba 10 vidas grátis";
        map.Add(38, tempWord);




    }
    /// <summary>
    /// Looks id up in the table filled by Init; if called before Init, it returns null for every
    /// id.
    /// </summary>
    public Word GetWord(int id)
    {
        // ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing id;
        // with the check, ids such as 0, 32 or 45 fall through to null.
        if (map.ContainsKey(id))
        {
            return map[id];
        }
        // Callers must handle null, which means the id was never added or Init has not run yet.
        return null;
    }
}

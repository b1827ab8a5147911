/*
 * Keeps the game's shared state and lookup data in public static fields on one MonoBehaviour, so
 * every script reads and writes the same values through the class name rather than through a
 * component instance. It holds live match values such as points, clock, pause and team selections.
 * It also holds store and unlock flags, upgrade limits and prices, and per-level tables for sixty
 * tournament levels. Text tables repeat their entries in Russian, English, German, French and
 * Spanish blocks, such as the forty-five rank titles, nine per language, so language k starts at
 * index 9k. Nothing here orders or checks writes. The only method, ChangeMoney, adds to Money,
 * derives a float from the new total and passes both to AWE save calls.
 */
using UnityEngine;

/// <summary>
/// Static fields belong to the type, not to any attached component, so adding this script to
/// GameObjects creates no per-object copies. Loading a scene leaves the values as they are; they
/// take these initial values only when the class is first initialised in a run.
/// </summary>
public class AWE_trueGlobal : MonoBehaviour {

/// <summary>
/// This is the first of four pairs of per-team counters, one field per team in each pair. All start
/// at zero, and nothing in this class resets them between matches, so a fresh score depends on
/// whatever code writes them.
/// </summary>
public static  int team1_points	= 0;
public static  int team2_points	= 0;
/// <summary>
/// The TargPoints pair is kept apart from team1_points and team2_points, so writing one pair never
/// changes the other.
/// </summary>
public static  int team1_TargPoints	= 0;
public static  int team2_TargPoints	= 0;	
/// <summary>
/// The Small1 and Small2 pairs repeat the same per-team layout, which gives each team three target
/// counters alongside its main points.
/// </summary>
public static  int team1_TargSmall1	= 0;
public static  int team2_TargSmall1	= 0;
public static  int team1_TargSmall2	= 0;
public static  int team2_TargSmall2	= 0;
/// <summary>
/// min holds only whole numbers, while sec is a float that can hold fractions. This class never
/// carries sec over into min, so any rollover at sixty has to happen wherever the clock is
/// advanced.
/// </summary>
public static  int min = 0;
public static  float sec = 0f;
/// <summary>
/// ResolSelected starts at -1, below the 0–4 index range of the five-slot Reso_Width and
/// Reso_Height arrays. Indexing either array with the starting value would throw
/// IndexOutOfRangeException, so it needs a check before use.
/// </summary>
public static  int ResolSelected = -1;
/// <summary>
/// ResolCount starts at 0. The resolution arrays have a fixed length of five, so any count above
/// five has no stored width and height behind it.
/// </summary>
public static  int ResolCount = 0;
//===============================
public static  int[] Reso_Width = new int[5];
/// <summary>
/// Widths and heights sit in two separate five-element arrays that start filled with zeros. Both
/// share the same length and index range, and they are read with the same index.
/// </summary>
public static  int[] Reso_Height = new int[5];
//=====================
public static  bool FirstRunTeamSelected = false;
				//  =====================
public static  bool Guard_team1    = false;
/// <summary>
/// Each team has its own Guard flag, and both start false, so setting one leaves the other
/// unchanged.
/// </summary>
public static  bool Guard_team2    = false;
//==========================
public static  int PlanetSelectedInSpace = 0;
/// <summary>
/// Four flags, with only the first starting true. PlanetSelectedInSpace starts at 0, the index of
/// that one open entry. A single PlanetCost further down gives every entry the same price of 5000.
/// </summary>
public static  bool[] PlanetsOpen = {true,false,false,false};
//==========================

public static  int Ach_CowsInUfoCnt 	   = 0;
/// <summary>
/// The Ach_ counters, from Ach_CowsInUfoCnt through Ach_Resheto, are plain ints that all start at
/// 0. This class only declares them and never increments or caps them.
/// </summary>
public static  int Ach_CowsGoals    	   = 0;
public static  int Ach_BombsHit    	   = 0;
public static  int Ach_MeteorHit    	   = 0;
public static  int Ach_PortalBallOnly   = 0;
/// <summary>
/// Ach_ReshetoGatesIndex is named as an index rather than a count, but it starts at 0 like the
/// counters around it, and nothing here bounds it.
/// </summary>
public static  int Ach_ReshetoGatesIndex= 0;
public static  int Ach_Resheto	    	   = 0;
/// <summary>
/// Ach_Victories and WinsCounter further down are separate fields. Both start at 0, and this class
/// updates neither, so keeping them in step is up to the code that writes them.
/// </summary>
public static  int Ach_Victories		   = 0;
/// <summary>
/// Code that assigns this field directly bypasses ChangeMoney. In that case MoneyCrypt is not
/// recomputed and neither AWE save call runs for the new value.
/// </summary>
public static  int Money				   = 0;
/// <summary>
/// ChangeMoney sets this to (Money - 246) * 0.12452f. Its initial 0 does not match that formula for
/// Money = 0, which gives -30.63192, so the two fields only agree once ChangeMoney has run.
/// </summary>
public static  float MoneyCrypt			   = 0;
public static  int Ach_WebWins 			   = 0;
/// <summary>
/// BeginMatch starts false, and nothing in this class ever sets it.
/// </summary>
public static  bool BeginMatch			   = false;
//==========================
public static  bool  Pause				= false;
//==========================
public static float happyTeam1   = 1f;
/// <summary>
/// happyTeam1 starts at 1f and happyTeam2 at 0f, so the two teams begin with different values.
/// </summary>
public static float happyTeam2   = 0f;
//===================== Store
public static bool[] FlagStore = new bool[10];
/// <summary>
/// new bool[n] fills every slot with false, so all of FlagStore's ten entries and HatStore's eight
/// start false.
/// </summary>
public static bool[] HatStore  = new bool[8];
/// <summary>
/// EyeStore is written as a literal rather than new bool[], which lets its first flag start true
/// while the rest start false. Its length differs from HatStore's, so a loop over either array
/// needs that array's own Length.
/// </summary>
public static bool[] EyeStore  = {true,false,false,false,false,false,false,false,false,false,false,false,false};
/// <summary>
/// WinsCounter starts at 0 and is separate from Ach_Victories. This class changes neither.
/// </summary>
public static  int WinsCounter   = 0;


//=========================================================
public static string[]  Ranks 		= new string[]{"Новичок", "Любитель", "Запасной", "Футболист", "Капитан","Лидер", "Суперзвезда", "Тренер", "Легенда",
												   "Novice", "Amateur", "Substitute", "Footballer", "Captain","Leader", "Superstar", "Coach", "Legend",
												   "Novize", "Amateur", "Ersatzspieler", "Fußballer","Captain","Leader", "Superstar", "Coach", "Legende",
												   "Novice", "Amateur", "Remplaçant", "Footballer", "Capitaine","Cadre", "Superstar", "Coach", "Légende",
												   "Novato", "Aficionado", "Sustituto", "Futbolista", "Capitán","Líder", "Superestrella", "Entrenador", "Leyenda"};
//=========================
public static int CountrySelectedTeam1  = -1;
/// <summary>
/// Team 1's country, hat and eye selections all start at -1, outside the index range of any array.
/// Using them as indices before they are assigned would throw.
/// </summary>
public static int hatSelectedTeam1      = -1;
public static int eyeSelectedTeam1      = -1;
//=========================
public static int CountrySelectedTeam2  = 11;
/// <summary>
/// Team 2's hat and eye start at -1 like team 1's. Its country selection starts at 11 instead of
/// -1, so team 2 begins with a valid non-negative value.
/// </summary>
public static int hatSelectedTeam2      = -1;
public static int eyeSelectedTeam2      = -1;
//=========================
public static int WinLose    	 = 0;
/// <summary>
/// WinLose is an int rather than a bool, so it can hold more than two values. FixedCamera starts
/// false.
/// </summary>
public static bool FixedCamera   = false;
//=========================
public static string Name    	 = "Player_2222";
/// <summary>
/// The three RecentName slots start with the same literal as each other, and it differs from the
/// default Name. Comparing the slots' contents alone cannot show which of them have been
/// overwritten.
/// </summary>
public static string RecentName1 = "len5";
public static string RecentName2 = "len5";
public static string RecentName3 = "len5";
//========== Catalog and selections
public static int MapMenuMode    = 0;
/// <summary>
/// MapMenuMode and GameModeType both start at 0, and this class never changes them.
/// </summary>
public static int GameModeType	 = 0;

//===================================================================
//===================================================================
public static int OpenedAbilPoints  = 5;
/// <summary>
/// OpenedAbilPoints and CurrentAbilPoints both start at 5, and MaxAbilsSum is 15, three times that.
/// Nothing here keeps CurrentAbilPoints at or below OpenedAbilPoints or keeps either within
/// MaxAbilsSum.
/// </summary>
public static int CurrentAbilPoints = 5;
public static int MaxAbilsSum       = 15;
/// <summary>
/// SlotsOpened starts at 1, while each SelectedAbils*7 array below holds seven entries. The arrays
/// therefore have room for more slots than start open.
/// </summary>
public static int SlotsOpened       = 1;
//=========================
public static int[] GradesCur    = new int[6];
/// <summary>
/// GradesLim and GradesCost line up with GradesCur; all three have six entries and are read with
/// the same index. For example, index 0 has a limit of 2 and a cost of 5000, and index 2 has a
/// limit of 25 and a cost of 500. GradesCur starts at zero for all six.
/// </summary>
public static int[] GradesLim    = new int[]{2,10,25,2,10,10};
public static int[] GradesCost   = new int[]{5000,2000,500,4000,1500,1500};
/// <summary>
/// FlagsCost, HatsCost, EyesCost and PlanetCost are single prices with no per-item array. Every
/// flag therefore costs the same 2000, and hats, eyes and planets likewise share one price each.
/// </summary>
public static int   FlagsCost    = 2000;
public static int   HatsCost     = 1500;
public static int   EyesCost     = 1500;
public static int   PlanetCost   = 5000;

/// <summary>
/// These are three arrays of seven entries, read with the same position. Position i of
/// SelectedAbilsType7 goes with position i of both count arrays, and every count starts at 100.
/// Types here run from 12 to 25, and 25 appears twice, so nothing prevents duplicate types.
/// </summary>
public static int[] SelectedAbilsType7			= new int[]{12,23,22,21,13,25,25};
public static int[] SelectedAbilsCount7			= new int[]{100,100,100,100,100,100,100};
/// <summary>
/// This array is built from its own literal, so it is a different object from SelectedAbilsCount7
/// even though both start as seven 100s. Writing to one leaves the other unchanged, but assigning
/// one field to the other would make both names share a single array.
/// </summary>
public static int[] SelectedAbilsCountSaveOnStart7	= new int[]{100,100,100,100,100,100,100};
//===================================================================
//===================================================================
//===================================================================

//=========================
public static int[] LevelsGRID	= new int[60];
/// <summary>
/// TournamentAbils has sixty rows of five entries each, labelled 1 to 60 in the trailing comments;
/// label n is row n - 1, so label 1 is TournamentAbils[0]. The row count matches the sixty slots of
/// LevelsGRID. Every value lies in 0–25. In each row, any values below 24 come first and any 24s
/// and 25s follow, as in row 19, {0,5,10,24,25}. Rows 43–49, 52 and 58 contain nothing below 24. In
/// each abilsNames language block, position 24 is the "-" entry, whose text says it unlocks after
/// level 99.
/// </summary>
public static int[][] TournamentAbils = new int[][]{ 
new int[]{0,25,25,25,25},            // 1
new int[]{0,1,25,25,25},            // 2
new int[]{0,2,25,25,25},            // 3
new int[]{1,2,25,25,25},            // 4
new int[]{0,1,2,25,25},            // 5
new int[]{0,2,25,25,25},            // 6
new int[]{3,2,4,25,25},            // 7
new int[]{0,5,25,25,25},            // 8
new int[]{2,5,25,25,25},            // 9
new int[]{0,5,6,25,25},            // 10
new int[]{1,2,5,25,25},            // 11
new int[]{0,7,6,25,25},            // 12
new int[]{5,7,8,6,25},            // 13
new int[]{2,3,8,25,25},            // 14
new int[]{2,5,6,25,25},            // 15
new int[]{1,7,3,25,25},            // 16
new int[]{2,9,4,25,25},            // 17
new int[]{1,7,9,8,6},            // 18
new int[]{0,5,10,24,25},            // 19
new int[]{1,5,7,9,25},            // 20
new int[]{0,2,3,5,10},            // 21
new int[]{7,9,10,6,25},            // 22
new int[]{0,2,11,5,25},            // 23
new int[]{7,1,10,11,25},            // 24
new int[]{5,7,13,6,25},            // 25
new int[]{10,13,12,24,24},            // 26
new int[]{9,7,5,15,18},            // 27
new int[]{14,2,5,18,7},            // 28
new int[]{7,9,13,17,5},            // 29
new int[]{0,5,2,18,6},            // 30
new int[]{0,5,15,16,25},            // 31
new int[]{18,12,6,24,25},            // 32
new int[]{1,9,15,20,25},            // 33
new int[]{0,2,3,5,14},            // 34
new int[]{2,5,10,19,25},            // 35
new int[]{16,18,20,17,6},            // 36
new int[]{5,7,10,14,24},            // 37
new int[]{2,18,13,14,24},            // 38
new int[]{0,3,21,6,24},            // 39
new int[]{5,7,9,14,24},            // 40
new int[]{1,5,15,16,25},            // 41
new int[]{0,5,18,19,25},            // 42
new int[]{24,24,24,25,25},            // 43
new int[]{24,24,24,25,25},            // 44
new int[]{24,24,24,25,25},            // 45
new int[]{24,24,24,24,25},            // 46
new int[]{24,24,24,24,25},            // 47
new int[]{24,24,24,24,24},            // 48
new int[]{24,24,24,24,24},            // 49
new int[]{6,24,24,24,24},            // 50
new int[]{21,9,13,24,25},            // 51
new int[]{24,24,24,24,25},            // 52
new int[]{21,24,24,24,25},            // 53
new int[]{22,24,24,24,25},            // 54
new int[]{21,24,24,24,25},            // 55
new int[]{9,24,24,24,25},            // 56
new int[]{21,23,24,24,24},            // 57
new int[]{24,24,24,24,24},            // 58
new int[]{21,24,24,24,24},            // 59
new int[]{17,7,18,16,22}};            // 60

/// <summary>
/// TournamentTypeTime has sixty rows of three entries, with the same 1–60 labels as
/// TournamentAbils. The first column holds 0–3 and is 3 exactly on rows 10, 20, 30, 40, 50 and 60.
/// The second column holds 0–4, and row 2 is the only row with 0 there. The third column is either
/// -1 or a value that rises down the table without repeating, from 0 in row 1 to 51 in row 60, so
/// -1 is the only third-column value shared by more than one row.
/// </summary>
public static int[][] TournamentTypeTime = new int[][]{
new int[]{0,1,0},            // 1
new int[]{0,0,-1},            // 2
new int[]{0,1,5},            // 3
new int[]{0,1,6},            // 4
new int[]{1,1,7},            // 5
new int[]{0,2,-1},            // 6
new int[]{0,2,-1},            // 7
new int[]{1,2,-1},            // 8
new int[]{0,2,11},            // 9
new int[]{3,1,12},            // 10
new int[]{0,2,13},            // 11
new int[]{0,2,-1},            // 12
new int[]{1,2,-1},            // 13
new int[]{0,3,15},            // 14
new int[]{0,2,-1},            // 15
new int[]{2,2,-1},            // 16
new int[]{0,3,-1},            // 17
new int[]{1,3,-1},            // 18
new int[]{0,3,17},            // 19
new int[]{3,3,18},            // 20
new int[]{0,3,19},            // 21
new int[]{2,3,-1},            // 22
new int[]{0,4,20},            // 23
new int[]{1,3,-1},            // 24
new int[]{0,2,21},            // 25
new int[]{2,3,-1},            // 26
new int[]{0,4,22},            // 27
new int[]{1,4,-1},            // 28
new int[]{0,4,-1},            // 29
new int[]{3,3,24},            // 30
new int[]{0,2,25},            // 31
new int[]{2,2,26},            // 32
new int[]{2,2,27},            // 33
new int[]{1,4,28},            // 34
new int[]{0,3,29},            // 35
new int[]{2,3,-1},            // 36
new int[]{0,4,30},            // 37
new int[]{1,4,-1},            // 38
new int[]{2,4,-1},            // 39
new int[]{3,3,31},            // 40
new int[]{0,3,32},            // 41
new int[]{1,3,-1},            // 42
new int[]{2,4,-1},            // 43
new int[]{1,3,-1},            // 44
new int[]{0,3,-1},            // 45
new int[]{2,4,-1},            // 46
new int[]{2,4,-1},            // 47
new int[]{1,4,-1},            // 48
new int[]{2,4,-1},            // 49
new int[]{3,3,41},            // 50
new int[]{0,3,42},            // 51
new int[]{1,3,-1},            // 52
new int[]{2,3,-1},            // 53
new int[]{1,4,-1},            // 54
new int[]{2,4,-1},            // 55
new int[]{1,4,-1},            // 56
new int[]{2,4,-1},            // 57
new int[]{1,3,-1},            // 58
new int[]{2,4,-1},            // 59
new int[]{3,4,51}};            // 60



/// <summary>
/// TranerSpeech holds five language blocks in the order Russian, English, German, French, Spanish.
/// Each block has seventy strings, marked off in tens by the 00, 11, 21 … 61 comments, so block k
/// starts at index 70k. For example, English begins at 70, and the same line sits 280 entries later
/// in Spanish than in Russian. Empty strings at the end of each block keep that seventy-entry
/// stride. The "\n" breaks inside the strings set where the text wraps.
/// </summary>
public static string[] TranerSpeech = new string[]{
//********************************************* 00
// RUS =============================================
"Ну привет, я твой тренер!", 
"Нажми на иконку умения,\n чтобы выбрать его.\n(или клавиша 1)", 
"Нажми на поле под вратарем,\n чтобы поставить мину.", 
"Давай купим дополнительный\nслот для умений.", 
"У врага тоже есть\nмины. Обороняйся щитами!\n(клавиши 1, 2)",
"Противник быстро\nприспосабливается...", 
"Разведка сообщила, что\nвсе поле заминировано!", 
"Инвестор попросил\nнас устроить шоу-матч\nна его день рождения.",
"Если кто-то забьет\nлишний гол - мы\nпроиграли...",
"Если хочешь заработать\nбольше - следуй\nдополнительным заданиям.",
//11
"Помни о достижениях,\nони могут дать тебе\nбольше возможностей.",
"Мяч погорячился,\nтеперь вратари\nбоятся его.",
"У нас небольшая авария!\nПришлось подвинуть\nворота...",
"Забыл сказать тебе\nо возможности смены\nтактики...",
"В обороне игроки бегают\nбыстрее на своей половине\nполя. (клавиша TAB)",
"В лужах игроки\nвсегда промахиваются!",
"В этой стране считается,\nчто побеждает тот, кто\nдействительно сильнее.",
"Мяч, пролетающий\nчерез огненную\nстену, воспламеняется.",
"Мне понравилась заварушка\nс кубком, теперь будем иногда\nтак играть.",
"Говорят, недалеко\nпрошел смерч\nи унес коров с полей!",
//21
"Слизь и огонь можно\nубрать водой.",
"Иван наступил Петру на ногу,\nбыла драка, всю команду\nдисквалифицировали!",
"Фаны сегодня\nнеконтролируемые!",
"Готовься к обстрелу!\nИщи, чем можно\nликвидировать пушки!",
"В честь Дня\nкосмонавтики устроим\nгранд-финал с коровами!",
"Люди подумали, что наш\nфутлол слишком опасный, и\nвыбросили нас в космос.",
"Заселяем Луну коровами!",
"Заказал авиацию на\nсегодняшний матч,\nиспробуй ее на поле!",
"Это не то, что я заказывал!\nПока я уточняю,\nпопробуй сыграть 1 на 1.",
"Наконец-то привезли\nнужные тарелки!\nДержи пульт!",
//31
"Вратари в отпуске...\nНу и пусть...",
"Гранд-финал на Луне!\nЭто не безумие, это\nСПАРТА!",
"Приветствую вас на\nмарсианском чемпионате по\nфутлолу, испробуем климат!",
"С завтрашнего дня\nты будешь сам выбирать\nоружие для матчей.",
"У врага:\nРакетница, блоки, метеориты.",
"У врага:\nАвиаудар, НЛО, стена огня.",
"У врага:\nПушки, коровы, метеориты.",
"У врага:\nДождь, ракетницы,\nускорение.",
"У врага:\nМины, пушки, авиаудар,\nметеориты.",
"У врага:\nОгненный мяч, слизь, блоки.",
//41
"У врага:\nАвиаудар, коровы, огненная\nстена, телепорт, метеориты.",
"Последняя игра на Марсе!\nОторвемся по полной!",
"Спортивная орбитальная\nстанция Сатурна готова\nпринять первый бой!",
"У врага:\nАвиаудар, коровы,\nметеорит, ускорение.",
"У врага:\nБлоки, огненная стена,\nдождь.",
"У врага:\nКлетки.",
"У врага:\nФаны, щиты, ускорение.",
"У врага:\nКоровы",
"У врага:\nФаны, пушки, коровы.",
"У врага:\nТелепорт, метеорит, ускорение,\nслизь.",
//51
"У врага:\nТурели, авиаудар, щиты,\nмины.",
"Последний матч сезона!\nКакая ответственность!\nНо на поле идти некому...",
"У тебя достаточно денег\nдля покупки улучшений.",
"Выбери страну за которую\nты хочешь играть.",
"Тут хранятся умения,\n которые ты можешь\n использовать в матче.",
"Нажми на кнопку, на которую\n указывает стрелка, чтобы\n начать матч.",
"Если у тебя есть деньги,\nты можешь открыть доступ\nк другим планетам.",
"Поздравляю!\nТеперь ты космический\nЧемпион!",
"Нажми на иконку умения,\n чтобы добавить его в слот.",
"Молодец! Заметь, что\nты использовал одно очко\nумений.",
//61
"А теперь добавь еще\nбольше мин.",
"На оставшийся очки\nумений - возьми щиты.",
"Враг тоже использует мины,\nнадо защитить свою команду.\nВозьми щиты!",
"----useit",
"Ставь щиты на своих игроков.",
"Ты должен победить, пока\n не закончится время.",
"Чтобы победить — ты должен\n мешать вражеским игрокам\n и помогать своим.",
"",
"",
"",

// ENG =============================================
"Hi, I'm your coach!", 
"Press a skill icon\nto select it.\n(key 1)", 
"Press on the field\nunder the goalkeeper\nto set a mine.", 
"You can buy\nupgrades and change\nyour team's uniform.", 
"Your opponent also has mines.\nUse shields to protect yourself!\n(key 1, 2)",
"The opponent is quickly\nadjusting...", 
"We have intel that the field\nhas been mined!", 
"The investor asked\nus to have a show match\non his birthday.",
"If someone scores\nan extra goal – we\nwilll lose...",
"If you want to make\nmore money – complete\nthe optional tasks.",
//11
"Remember about the\nachievements, they can give\nyou more opportunities.",
"The ball has gone hot,\nnow the goalkeepers\nare afraid of it.",
"We had a little accident!\nSo we had to move\nthe goalposts...",
"I forgot to tell you\nthat you can change\nyour tactics...",
"In defense, players run\nfaster on their side\nof the field. (TAB key)",
"In puddles players\nalways miss!",
"This country believes\nthat he who is truly stronger\nwins.",
"Flying through\na wall of fire, the ball\nignites.",
"I enjoyed the skirmish\nwith the cup, now we'll play\nlike that sometimes.",
"They say a tornado\npassed nearby and carried\n cows away from the fields!",
//21
"You can use water\nto remove slime and fire.",
"John stepped on Peter's foot,\nthey had a fight, and the whole\nteam has been disqualified!",
"The fans are uncontrollable\ntoday!",
"Get ready for a shooting attack!\nLook for something\nto destroy the cannons!",
"To celebrate Cosmonautics\nDay, we'll have a\ngrand final with cows!",
"People decided that our\nfootlol is too dangerous and\nexpelled us into space.",
"Populating the Moon\nwith cows!",
"I ordered aviation for\ntoday's match,\ntry it in action on the field!",
"This isn't what I ordered!\nWhile I'm getting things straight,\ntry playing a 1 on 1 match.",
"The saucers we need\nare finally here!\nGrab the remote control!",
//31
"The goalkeepers are\non vacation...\nBut that's all right...",
"A grand final on the Moon!\nMadness\nThis is SPARTA!",
"Welcome to the\nMarsian football championship,\nlet's check out the climate!",
"From tomorrow on,\nyou will pick the weapons\nfor the matches yourself.",
"Enemy abilities:\nFlare gun, blocks, meteorites.",
"Enemy abilities:\nAirstrike, UFO, wall of fire.",
"Enemy abilities:\nCannons, cows, meteorites.",
"Enemy abilities:\nRain, flare guns,\nspeed boost.",
"Enemy abilities:\nMines, cannons, airstrike,\nmeteorites.",
"Enemy abilities:\nFire ball, slime, blocks.",
//41
"Enemy abilities:\nAirstrike, cows, wall of\nfire, teleporter, meteorites.",
"The last game on Mars!\nLet's have a blast!",
"The sports orbital\nstation on Saturn is ready\nto host the first fight!",
"Enemy abilities:\nAirstike, cows,\nmeteorite, speed boost.",
"Enemy abilities:\nBlocks, wall of fire,\nrain.",
"Enemy abilities:\nCages.",
"Enemy abilities:\nFans, shields, speed boost.",
"Enemy abilities:\nCows.",
"Enemy abilities:\nFans, cannons, cows.",
"Enemy abilities:\nTeleporter, meteorite,\nspeed boost,slime.",
//51
"Enemy abilities:\nTurrets, airstrike, shields,\nmines.",
"The last game of the season!\nGreat responsibility!\nBut there's no one to take a field.",
"You have enough money\nto buy upgrades.",
"Choose kit.",
"These are your skills\nthat you can\nuse in this match.",
"Press the indicated button\n to start the match.",
"If you have money,\nyou can unlock the access\nto other planets.",
"Congratulations!\nNow you are a space\nChampion!",
"Press a skill icon to add\na new skill to the slot.",
"Great! Note that you've\nused one skill point.",
//61
"Now add even more mines!",
"Use the remaining skill\npoints to take shields",
"Your opponent uses mines, too.\nUse shields to protect your team!",
"",
"Put shields on your\nteam members.",
"Win before time runs out!",
"To win, obstruct\nyour opponents and\nhelp your members.",
"",
"",
"",

// GER =============================================
"Hi, ich bin Dein Trainer!", 
"Tippe auf ein\nFähigkeitssymbol, um es\nauszuwählen.\n(Taste 1)", 
"Tippe auf das Feld\nunter dem Torwart um\neine Mine zu legen.", 
"Du kannst\nUpgrades kaufen und die\nTrikots Deines Teams ändern.", 
"Dein Gegner hat auch Minen.\nNutze Schilde, um Dich selbst\nzu schützen!\n(Taste 1, 2)",
"Der Gegner passt sich\nschnell an...", 
"Wir haben Informationen,\ndass das Feld vermint\nwurde!", 
"Der Investor bat uns ein\nVorzeigespiel zu seinem\nGeburtstag zu veranstalten.",
"Wenn jemand ein\nExtrator schießt - werden\nwir verlieren...",
"Wenn Du mehr Geld\nverdienen möchtest - erledige\ndie optionalen Aufgaben.",
//11
"Denk an die erfolge,\nsie können Dir weitere\nMöglichkeiten geben.",
"Der Ball ist heiß geworden,\njetzt haben die Torwarte\nAngst davor.",
"Wir hatten einen kleinen Unfall!\nDeshalb mussten wir die\nTorpfosten versetzen...",
"Ich vergaß Dir zu erzählen\ndass Du Deine Taktik\nändern kannst...",
"In der Verteidigung laufen\nSpieler schneller auf ihrer\nSeite des Feldes.\n(TAB Taste)",
"In Pfützen treffen Spieler\nimmer daneben!",
"Dieses Land glaubt\ndass der wirklich stärkere\ngewinnt.",
"Beim Flug durch\neine Wand aus Feuer entzündet\nsich der Ball.",
"Ich hatte Spaß am Gerangel\num den Cup. Jetzt spielen wir\nmanchmal wie damals.",
"Man sagt, ein Tornado zog in\nder Nähe vorbei und holte\ndie Kühe von den Feldern!",
//21
"Du kannst Wasser verwenden,\num Schleim und Feuer\nzu beseitigen.",
"John trat auf Peters Fuß, sie\nhatten einen Kampf und das\ngesamte Team wurde\ndisqualifiziert!",
"Die Fans sind unkontrollierbar\nheute!",
"Mach Dich bereit für einen Schussangriff!\nSuche nach etwas\num die Kanonen zu zerstören!",
"Um den Tag der Kosmonauten\nzu feiern, veranstalten wir ein\ngroßes Finale mit den Kühen!",
"Die Leute haben entschieden,\nunser Footlol sei zu gefährlich\nund haben uns in den\nWeltraum vertrieben.",
"Bevölkert den Mond mit Kühen!",
"Ich bestellte Flieger für\ndas heutige Spiel, werde sie in\nAktion auf dem Feld testen!",
"Das ist nicht das, was ich bestellt\nhabe! Während ich versuche, die\nDinge gerade zu ziehen,versuche,\nein 1 zu 1 Spiel zu spielen.",
"Die Untertassen, die wir\nbrauchen sind endlich hier!\nNimm die Fernsteuerung!",
//31
"Die Torwarte sind im Urlaub...\nAber es ist alles in Ordnung...",
"Ein großes Finale\nauf dem Mond!\nVerrückt Das ist SPARTA!",
"Willkommen zur\nFußballweltmeisterschaft des\nMars, lasst uns das Klima prüfen!",
"Ab morgen\nsuchst Du die Waffen\nfür die Spiele selbst aus.",
"Feindliche Fähigkeiten:\nLeuchtpistolen, Blöcke,\nMeteoriten.",
"Feindliche Fähigkeiten:\nLuftangriff, UFO, Feuerwand.",
"Feindliche Fähigkeiten:\nKanonen, Kühe, Meteoriten.",
"Feindliche Fähigkeiten:\nRegen, Leuchtpistolen, \nGeschwindigkeitsbooster.",
"Feindliche Fähigkeiten:\nMinen, Kanonen, Luftangriff,\nMeteoriten.",
"Feindliche Fähigkeiten:\nFeuerball, Schleim, Blöcke.",
//41
"Feindliche Fähigkeiten:\nLuftangriff, Kühe, Feuerwand,\nTeleporter, Meteoriten.",
"Das letzte Spiel auf dem Mars!\nLasst uns Spaß haben!",
"Die sportliche Orbitalstation\nauf dem Saturn ist bereit,den\nersten Kampf zu veranstalten!",
"Feindliche Fähigkeiten:\nLuftangriff, Kühe, Meteoriten,\nGeschwindigkeitsbooster.",
"Feindliche Fähigkeiten:\nBlöcke, Feuerwand,\nRegen.",
"Feindliche Fähigkeiten:\nKäfige.",
"Feindliche Fähigkeiten:\nFans, Schilde,\nGeschwindigkeitsbooster.",
"Feindliche Fähigkeiten:\nKühe.",
"Feindliche Fähigkeiten:\nFans, Kanonen, Kühe.",
"Feindliche Fähigkeiten:\nTeleporter, Meteoriten,\nGeschwindigkeitsbooster, Schleim.",
//51
"Feindliche Fähigkeiten:\nTürme, Luftangriff, Schilde,\nMinen.",
"Das letzte Spiel der Saison!\nGroße Verantwortung!\nAber es gibt niemanden,\nder das Feld übernimmt...",
"Du hast genug Geld\num Upgrades zu kaufen.",
"Ausstattung wählen.",
"Dies sind Deine Fähigkeiten\ndie Du in diesem Spiel\nnutzen kannst.",
"Tippe auf das angezeigte\nSymbol um das Spiel\nzu beginnen.",
"Wenn Du Geld hast,\nkannst Du den Zugriff zu\nanderen Planeten freischalten.",
"Gratuliere!\nJetzt bist Du der\nWeltraumchampion!",
"Tippe auf ein\nFähigkeitssymbol, um eine\nneue Fähigkeit dem\nFeld hinzuzufügen.",
"Großartig! Beachte, dass Du\neinen Fähigkeitspunkt\nverwendet hast.",
//61
"Jetzt lege noch mehr\nMinen!",
"Nutze die übrigen\nFähigkeitspunkte um\ndie Schilde zu nehmen.",
"Dein Gegner verwendet auch\nMinen. Nutze die Schilde,\num Dein Team zu schützen!",
"",
"Gib Deinen Teammitgliedern\nSchilde.",
"Gewinne bevor die Zeit abläuft!",
"Blockiere Deine Gegner und\nhilf Deinen Mitspielern,\num zu gewinnen.",
"",
"",
"",

// FRA =============================================
"Salut, je suis votre coach!", 
"Appyez sur une icone\nde talent pour le\nselectionner.\n(touche 1)", 
"Appuyez sur le terrain\nsous le gardien pour\nplacer une mine.", 
"Vous pouvez acheter\ndes améliorations et modifier\nla tenue de votre équipe.", 
"Votre adversaire possède\négalement des mines.\nUtilisez les boucliers pour\nvous protéger! (touche 1,2)",
"L'adversaire fait ses réglages\n rapidement...", 
"Vous êtes informé que\nle terrain a été miné!", 
"L'actionnaire nous demande\nde faire un match spectaculaire\npour son anniversaire.",
"Si l'un d'eux marque\nun but supplémentaire\nnous perdrons...",
"Si vous voulez avoir\nplus d'argent, terminez\nles missions optionnelles.",
//11
"Gardez les exploits en tête,\nils peuvent vous donner\nplus d'opportunités.",
"La balle est devenue brûlante,\nmaintenant les gardiens\nen ont peur.",
"Nous avons un petit problème!\nNous allons donc devoir\ndéplacer les poteaux...",
"J'ai oublié de vous dire\nque vous pouvez modifier\nvos tactiques...",
"En défense, les joueurs\ncourent plus vite de\nleur coté du terrain.\n(touche TAB)",
"Dans les flaques, les joueurs\nratent toujours!",
"Ce pays estime que celui\nqui est réelement meilleur\ngagne.",
"En traversant\nun mur de feu, la balle\ns'enflamme.",
"J'ai apprécié l'accrochage\navec la coupe, désormais nous\njouerons comme cela de temps\nen temps.",
"Ils disent qu'une tornade\nest passée à proximité\net a transporté les vaches\nhors du terrain!",
//21
"Vous pouvez utilisez l'eau\npour retirer la vase et le feu.",
"John a marché sur le pied de\nPeter, ils se sont battus, et\ntout l'équipe a été\ndisqualifiée!",
"Les supporters sont\nincontrolables aujourd'hui!",
"Préparez vous à une attaque de tirs!\nCherchez quelquechose\npour détruire les canons!",
"Pour célébrer le jour des\n Cosmonautes, nous auront une\ngrande finale avec des vaches!",
"Les gens considèrent que notre\n footlol est trop dangereux et\nnous ont envoyés dans l'espace.",
"Peuplons la Lune avec\ndes vaches!",
"J'ai appelé l'aviation pour\nle match d'aujourd'hui\nessayez la sur le terrain!",
"Ce n'est pas ce que j'ai\ncommandé! Pendant que je mets\nles choses au clair essayez\nde jouer en 1 contre 1.",
"Les soucoupes dont nous avons\nbesoin sont enfin arrivées!\nAttrapez la télécommande!",
//31
"Les gardiens sont en vacances...\nMais tout va bien...",
"Une grande finale sur la Lune!\nDe la folie Voici SPARTA!",
"Bienvenue au\nChampionnat de football Marsien,\njettons un oeil à la météo",
"Pour demain,\nvous choisirez vous-même\nvos armes.",
"Capacités ennemies:\n Pistolet à fusée, blocs, météorites.",
"Capacités ennemies:\nFrappe aérienne, OVNI,\nmur de feu.",
"Capacités ennemies:\nCanons, vaches, météorites.",
"Capacités ennemies:\nPluis, pistolet à fusée,\nvitesse renforcée.",
"Capacités ennemies:\nMines, canons, frappe aérienne,\nmétéorites.",
"Capacités ennemies:\nBoule de feu, vase, blocs.",
//41
"Capacités ennemies:\nFrappe aérienne, vaches, mur de\nfeu, téléporteur, météorites.",
"Le dernier match sur Mars!\nFaisons tout péter!",
"La station orbitale\nsportive de Saturne est prête\nà accueillir son premier combat!",
"Capacités ennemies:\nFrappe aérienne, vaches,\nmétéorite, amélioration\nde vitesse.",
"Capacités ennemies:\nBlocs, mur de feu,\npluie.",
"Capacités ennemies:\nCages.",
"Capacités ennemies:\nSupporters, boucliers,\namélioration de vitesse.",
"Capacités ennemies:\nVaches.",
"Capacités ennemies:\nSupporters, canons, vaches.",
"Capacités ennemies:\nTéléporteur, météorite,\namélioration de\nvitesse vase.",
//51
"Capacités ennemies:\nTourelles, frappe aérienne,\nboucliers, mines",
"Le dernier match de la saison!\nDe grandes résponsabilités!\nMais il n'y a personne\npour occuper le terrain...",
"Vous avez assez d'argent\npour acheter des\naméliorations.",
"Choisir votre équipement",
"Voici les talents que\nvous pouvez utiliser\ndans ce match.",
"Appuyez sur le bouton\nindiqué pour commencer\nle match.",
"Si vous avez de l'argent,\nvous pouvez débloquer l'accès\nà d'autres planètes.",
"Félicitations!\nVous êtes maintenant un\nchampion de l'espace!",
"Appuyez sur une icone\nde talent pour ajouter\nun nouveau talent\ndans l'emplacement.",
"Bien! Remarquez que vous\navez utilisé un\npoint de talent.",
//61
"Maintenant, ajoutez\nencore plus de mines!",
"Utilisez le point de\ntalent restant pour\nprendre le bouclier",
"Votre adversaire aussi utilise\ndes mines. Utilisez le\nbouclier pour protéger\nvotre équipe!",
"",
"Placez des boucliers\nsur les membres\nde votre équipe.",
"Gagnez avant la fin du temps!",
"Pour gagner, bloquez vos\nadversaires et aidez\nvos coéquipiers.",
"",
"",
"",

// SPA =============================================
"¡Hola, soy tu entrenador!", 
"Pulsa el icono de una\nhabilidad para seleccionarla.\n(tecla 1)", 
"Pulsa en el campo\nbajo el portero para\nfijar una mina.", 
"Puedes comprar\nmejoras y cambiar\nel uniforme de tu equipo.", 
"Tu oponente también\ntiene minas. ¡Usa\nescudos para protegerte!\n(teclas 1, 2)",
"El oponente se\najusta rápido...", 
"¡Nos han chivado que\nel campo ha sido minado!", 
"El inversor nos pidió\njugar un partido de exhibición\npor su cumpleaños.",
"Si alguien marca\nun gol extra – \nperderemos...",
"Si quieres ganar\nmás dinero – completa\nlas tareas opcionales.",
//11
"Acuérdate de los logros,\nte pueden dar\nmás oportunidades.",
"El balón está ardiendo,\nahora los porteros\ntienen miedo de él.",
"¡Tuvimos un pequeño accidente!\nAsí que tuvimos que\nmover la portería...",
"Olvidé decirte\nque puedes cambiar\ntus tácticas...",
"En defensa, los jugadores corren\nmás rápido en su lado\ndel campo. (tecla TAB)",
"¡En el fango, los jugadores\nsiempre fallan!",
"Este país cree\nque gana el mejor.",
"Al volar a través de\nun muro de fuego, el balón\nse inflama.",
"Me gustó la tangana\ncon la copa, ahora jugaremos\nde esa manera a veces.",
"¡Dicen que un tornado pasó\ncerca y se llevó las vacas\nde los campos!",
//21
"Puedes usar agua\npara quitar el fango y el fuego.",
"John le pisó el pie a Peter,\nse pelearon, ¡y todo el equipo\nha sido descalificado!",
"¡Hoy los fans\nestán descontrolados!",
"¡Prepárate para un tiroteo!\n¡Busca algo\npara destruir los cañones!",
"¡Para celebrar el Día del\nCosmonauta, tendremos una\ngran final con vacas!",
"La gente ha decidido que\nnuestro footlol es demasiado\npeligroso y nos han\nexpulsado al espacio.",
"¡Poblando la Luna con vacas!",
"He pedido aviación para\nel partido de hoy,\n¡pruébalo en acción en el campo!",
"¡Esto no es lo que pedí!\n¡Mientras arreglo las cosas,\nintenta jugar un partido 1 a 1.",
"¡Acaban de llegar\nlos platillos que necesitamos!\n¡Coge el control remoto!",
//31
"Los porteros están\nde vacaciones...\nPero no pasa nada...",
"¡Una gran final en la Luna!\nLocura\n¡Esto es ESPARTA!",
"Bienvenido al\nCampeonato de Fútbol Marciano,\n¡veamos el clima!",
"A partir de mañana,\nescogerás por ti mismo\nlas armas de los partidos.",
"Habilidades enemigas:\nPistola de bengalas, bloques,\nmeteoritos.",
"Habilidades enemigas:\nAtaque aéreo, OVNI,\nmuro de fuego.",
"Habilidades enemigas:\nCañones, vacas, meteoritos.",
"Habilidades enemigas:\nLluvia, bengalas,\naumento de velocidad.",
"Habilidades enemigas:\nMinas, cañones, ataque aéreo,\nmeteoritos.",
"Habilidades enemigas:\nBola de Fuego, fango, bloques.",
//41
"Habilidades enemigas:\nAtaque aéreo, vacas, muro de\nfuego, teletransporte, meteoritos.",
"¡El último partido en Marte!\n¡Vamos a pasarlo bomba!",
"¡La estación orbital\ndeportiva de Saturno está lista\npara acoger la primera lucha!",
"Habilidades enemigas:\nAtaque aéreo, vacas,\nmeteorito, incremento\nde velocidad.",
"Habilidades enemigas:\nBloques, muro de fuego,\nlluvia.",
"Habilidades enemigas:\nJaulas.",
"Habilidades enemigas:\nFans, escudos,\nincremento de velocidad.",
"Habilidades enemigas:\nVacas.",
"Habilidades enemigas:\nFans, cañones, vacas.",
"Habilidades enemigas:\nTeletransporte, meteorito,\nincremento de velocidad,\nfango.",
//51
"Habilidades enemigas:\nTorretas, ataque aéreo, escudos,\nminas.",
"¡El último partido de la temporada!\n¡Qué gran responsabilidad!\nPero no hay nadie para\nhacerse con el campo...",
"Tienes suficiente dinero\npara comprar mejoras.",
"Escoge el uniforme.",
"Estas son las habilidades\nque puedes usar\nen este partido.",
"Pulsa el botón indicado\npara comenzar el partido.",
"Si tienes dinero,\npuedes desbloquear el acceso\na otros planetas.",
"¡Felicidades!\n¡Ahora eres un\nCampeón Espacial!",
"Pulsa un icono de\nhabilidad para añadir\nuna nueva habilidad\nen la ranura.",
"¡Genial! Fíjate en que\nhas gastado un punto\nde habilidad.",
//61
"¡Ahora añade más minas\ntodavía!",
"Usa los puntos de\nhabilidad restantes\npara conseguir escudos",
"Tu oponente también usa minas.\n¡Usa los escudos para\nproteger tu equipo!",
"",
"Asigna escudos a los\nmiembros de tu equipo.",
"¡Gana antes que acabe el tiempo!",
"Para ganar, obstruye a\ntus oponentes y ayuda\na tus jugadores.",
"",
"",
"",
};



/// <summary>
/// AITournamentAbils has sixty rows like the other tournament tables, but their lengths vary from
/// one entry up to seventeen in row 50, so a reader must use each row's Length rather than a fixed
/// width. Ten rows are just {-1}. Unlike in TournamentAbils, values here go beyond 25, such as 100,
/// 203 and 312.
/// </summary>
public static int[][] AITournamentAbils = new int[][]{new int[]{-1},           // 1
new int[]{0},           // 2
new int[]{1},           // 3
new int[]{100},           // 4
new int[]{-1},           // 5
new int[]{3},           // 6
new int[]{-1},           // 7
new int[]{1,2},          // 8
new int[]{8,0},          // 9
new int[]{-1},           // 10
new int[]{-1},           // 11
new int[]{5},           // 12
new int[]{-1},           // 13
new int[]{11,0},         // 14
new int[]{7,2},          // 15
new int[]{5,0},          // 16
new int[]{8,103},         // 17
new int[]{100},          // 18
new int[]{107,2},         // 19
new int[]{-1},           // 20
new int[]{18,0},         // 21
new int[]{105,2},         // 22
new int[]{203,10},         // 23
new int[]{0,1},          // 24
new int[]{12},           // 25
new int[]{15,1},         // 26
new int[]{13,0},         // 27
new int[]{-1},           // 28
new int[]{16,1},         // 29
new int[]{15,2},         // 30
new int[]{-1},           // 31
new int[]{5,9},          // 32
new int[]{-1},           // 33
new int[]{9,112},       // 34
new int[]{18,7,5},       // 35
new int[]{5,16,19},       // 36
new int[]{1,18,212},       // 37
new int[]{100,5,19},       // 38
new int[]{19,20},       // 39
new int[]{105,15,14},      // 40
new int[]{7,101},        // 41
new int[]{2,103,19},       // 42
new int[]{7,5,101,21},   // 43
new int[]{10,19,20},    // 44
new int[]{18,7,16,101},   // 45
new int[]{2,11,21},      // 46
new int[]{100,7,16,20,101}, // 47
new int[]{8,5,105,203},    // 48
new int[]{18,7,10,9,20,101}, // 49
new int[]{2,18,100,3,5,11,105,203,10,15,13,16,9,19,20,14,21},// 50
new int[]{18,10,15,19},         // 51
new int[]{2,18,107,20},      // 52
new int[]{5,11,10,19},       // 53
new int[]{115,0,2},         // 54
new int[]{1,13,19},         // 55
new int[]{118,1,0},         // 56
new int[]{18,13,16,19},      // 57
new int[]{2,107,9},        // 58
new int[]{1,100,19,20,23},    // 59
new int[]{312}};       // 60


    
//===============================
//===============================
public static string[][] abilsNames = new string[][]{
new string[]{
"Мины",				   
"Взрывает мячи и игроков наступивших на нее.\nПротиводействие: броня, коровы."},
new string[]{
"Броня",				   
"Игрок будет неуязвим к взрывам на 15 секунд.\nПротиводействие: фаны, спартанцы, коровы.",},
new string[]{
"Ускорение",				   
"Игрок будет двигаться быстрее на 10 секунд.\nПротиводействие: слизь."},
new string[]{
"Слизь",				   
"Замедляет игроков попавших в лужу слизи.\nПротиводействие: ускорение, дождь."},
new string[]{
"Клон",				   
"Добавляет мячи на поле.\nПротиводействие: блок, ракетници."},
new string[]{
"Блок",				   
"Создает преграду для игроков и мячей.\nПротиводействие: метеорит, авиа удар, коровы."},
new string[]{
"Замедление времени",	   
"Позволяет лучше понять что происходит.\nПротиводействие: ускорение."},
new string[]{
"Метеорит",			   
"Способен уничтожить вражеские постройки.\nПротиводействие: броня."},
new string[]{
"Огненный мяч",			   
"Мяч горит 5 секунд. Вратари не могут его поймать.\nПротиводействие: дождь, блок."},
new string[]{
"Портал",			   
"Переносит все что попало в портал на\nпротивоположную сторону поля."},
new string[]{
"Линия огня",			   
"Поджигает игроков, коров и мячи.\nПротиводействие: дождь."},
new string[]{
"Дождь",				   
"Тушит любой огнь, размывает слизь,\nуменшает меткостьи гроков под дождем."},
new string[]{
"Красная карточка",		   
"Игрок покидает поле на 20 секунд.\nПротиводействие: фанаты, блоки."},
new string[]{
"Фанаты",				   
"Помогут преодолеть соперника численно.\nПротиводействие: ололо-нло, блоки, клетка."},
new string[]{
"Спарта",			   
"Спартанец будет разносить врагов на ходу.\nПротиводействие: клетка, коровы, мины."},
new string[]{
"Клетка",			   
"Изолирует игроков на 20 секунд.\nПротиводействие: метеорит, авиа удар, коровы."},
new string[]{
"Пушка",				   
"Обстрел мячами! Действует 30 секунд.\nПротиводействие: метеорит, коровы, портал."},
new string[]{
"Сдвиг ворот",		   
"Способность перемещать любые\nворота в нужное вам место."},
new string[]{
"Коровы",				   
"Уничтожают все на своем пути.\nПротиводействие: нло-ололо, портал."},
new string[]{
"Нло-ололо",			   
"Похищают игроков, фанатов и коров в поля.\nПротиводействие: ракетница."},
new string[]{
"Авиа удар",			   
"Может разбить вражеские постройки.\nПротиводействие: броня, ракетница."},
new string[]{
"Ракетница",			   
"Отбивают мячи, авиацию. Действует 30 секунд.\nПротиводействие: метеорит, авиа удар, коровы."},
new string[]{
"Смерч",				   
"Поднимает в воздух игроков, фанатов,\nкоров и мячи в большом радиусе."},
new string[]{
"Турель",				   
"Обороняет врата. Действует 20 секунд.\nПротиводействие: броня, портал, коровы."},
new string[]{
"-",				   
"Это умение станет доступным после прохождения 99 уровня."},





new string[]{
"Mine",				   
"Explodes balls and players who step on it.\nCountermeasures: armor, cows."},
new string[]{
"Armor",				   
"Makes player impervious to explosions for 15 seconds.\nCountermeasures: fans, Spartans, cows.",},
new string[]{
"Speed boost",				   
"Increases player's speed for 10 seconds.\nCountermeasures: slime."},
new string[]{
"Slime",				   
"Slows players down.\nCountermeasures: speed boost, rain."},
new string[]{
"Clone",				   
"Adds balls onto the field.\nCountermeasures: block, flare gun."},
new string[]{
"Block",				   
"Creates an obstacle for players and balls.\nCountermeasures: meteorite, airstrike, cows."},
new string[]{
"Time slow down",	   
"Enables you to better understand what's going on.\nCountermeasures: speed boost."},
new string[]{
"Meteorite",			   
"Can destroy opponent's constructions.\nCountermeasures: armor."},
new string[]{
"Fire ball",			   
"The ball burns for 5 seconds. Goalkeepers can't catch it.\nCountermeasures: rain, block."},
new string[]{
"Portal",			   
"Teleports everything that gets into the portal onto\nthe opposite side of the field."},
new string[]{
"Wall of fire",			   
"Ignites players, cows and balls.\nCountermeasures: rain."},
new string[]{
"Rain",				   
"Puts out any fire, washes away the slime,\ndecreases the accuracy of players under the rain."},
new string[]{
"Red card",		   
"The player leaves the field for 20 seconds.\nCountermeasures: fans, blocks."},
new string[]{
"Fans",				   
"Will help to outnumber the opponent.\nCountermeasures: UFO, blocks, cage."},
new string[]{
"Sparta",			   
"A Spartan will smash the enemy as he goes.\nCountermeasures: cage, cows, mines."},
new string[]{
"Cage",			   
"Isolates players for 20 seconds.\nCountermeasures: meteorite, airstrike, cows."},
new string[]{
"Cannon",				   
"Ball shooting attack! Lasts for 30 seconds.\nCountermeasures: meteorite, cows, portal."},
new string[]{
"Goalposts shift",		   
"The ability to move any\ngoalposts to where you need them."},
new string[]{
"Cows",				   
"Destroy everything on their way.\nCountermeasures: UFO, portal."},
new string[]{
"UFO",			   
"Removes players, fans and cows from the field.\nCountermeasures: flare gun."},
new string[]{
"Airstrike",			   
"Can destroy enemy constructions.\nCountermeasures: armor, flare gun."},
new string[]{
"Flare gun",			   
"Kicks balls away, resists aviation. Effective for 30 seconds.\nCountermeasures: meteorite, airstrike, cows."},
new string[]{
"Tornado",				   
"Lifts players, fans,\ncows and balls into the air in a large radius."},
new string[]{
"Turret",				   
"Protects the goalposts. Effective for 20 seconds.\nCountermeasures: armor, portal, cows."},
new string[]{
"-",				   
"This skill will be unlocked after you complete level 99."},



new string[]{
"Mine",				   
"Lässt Bälle und Spieler, die darauf treten, explodieren.\nGegenmaßnahmen: Panzer, Kühe."},
new string[]{
"Panzer",				   
"Macht Spieler 15 Sekunden lang unverwundbar gegenüber\nExplosionen. Gegenmaßnahmen: Fans, Spartaner, Kühe.",},
new string[]{
"Geschwindigkeitsbooster",				   
"Erhöht die Geschwindigkeit des Spielers für 10 Sekunden.\nGegenmaßnahmen: Schleim."},
new string[]{
"Schleim",				   
"Bremst Spieler herunter.\nGegenmaßnahmen: Geschwindigkeitsbooster, Regen."},
new string[]{
"Klon",				   
"Bringt weitere Bälle auf das Feld.\nGegenmaßnahmen: Block, Leuchtpistole."},
new string[]{
"Block",				   
"Erzeugt ein Hindernis für Spieler und Bälle.\nGegenmaßnahmen: Meteorit, Luftangriff, Kühe."},
new string[]{
"Zeitlupe",	   
"Ermöglicht Dir, besser zu verstehen, was passiert.\nGegenmaßnahmen: Geschwindigkeitsbooster."},
new string[]{
"Meteorit",			   
"Kann Konstruktionen des Gegners zerstören.\nGegenmaßnahmen: Panzer."},
new string[]{
"Feuerball",			   
"Der Ball brennt 5 Sekunden. Torwarte können ihn nicht\nfangen. Gegenmaßnahmen: Regen, Block."},
new string[]{
"Portal",			   
"Teleportiert alles, was in das Portal gerät auf die.\ngegnerische Feldseite."},
new string[]{
"Feuerwand",			   
"Zündet Spieler, Kühe und Bälle an.\nGegenmaßnahmen: Regen."},
new string[]{
"Regen",				   
"Löscht jedes Feuer, wäscht den Schleim ab, verringert die.\nGenauigkeit der Spieler im Regen."},
new string[]{
"Rote Karte",		   
"Der Spieler verlässt das Feld für 20 Sekunden.\nGegenmaßnahmen: Fans, Blöcke."},
new string[]{
"Fans",				   
"Helfen, dem Gegner überlegen zu sein.\nGegenmaßnahmen: UFO, Blöcke, Käfig."},
new string[]{
"Sparta",			   
"Ein Spartaner zerschmettert den Gegner, wenn er geht.\nGegenmaßnahmen: Käfig, Kühe, Minen."},
new string[]{
"Käfig",			   
"Isoliert Spieler für 20 Sekunden.\nGegenmaßnahmen: Meteorit, Luftangriff, Kühe."},
new string[]{
"Kanone",				   
"Ballschussangriff! Dazert 30 Sekunden.\nGegenmaßnahmen: Meteorit, Kühe, Portal."},
new string[]{
"Torpfosten verschieben",		   
"Die Fähigkeit, beliebige Torpfosten dahin\nzu schieben, wo man sie braucht."},
new string[]{
"Kühe",				   
"Zerstören alles auf ihrem Weg.\nGegenmaßnahmen: UFO, Portal."},
new string[]{
"UFO",			   
"Entfernt Spieler, Fans und Kühe vom Feld.\nGegenmaßnahmen: Leuchtpistole."},
new string[]{
"Luftangriff",			   
"Kann Konstruktionen des Gegners zerstören.\nGegenmaßnahmen: Panzer, Leuchtpistole."},
new string[]{
"Leuchtpistole",			   
"Kickt Bälle weg, wehrt Luftangriffe ab. Effektiv für 30\nSekunden. Gegenmaßnahmen: Meteorit, Luftangriff, Kühe."},
new string[]{
"Tornado",				   
"Hebt Spieler, Fans,\nKühe und Bälle in einem großen Radius in die Luft."},
new string[]{
"Turm",				   
"Schützt die Torpfosten. Effektiv für 20 Sekunden.\nGegenmaßnahmen: Panzer, Portal, Kühe."},
new string[]{
"-",				   
"Diese Fähigkeit wird freigeschaltet, wenn\nDu Level 99 abgeschlossen hast."},

new string[]{
"Mine",				   
"Explose les balles et les joueurs qui passent dessus.\nContre-mesures: armures, vaches."},
new string[]{
"Armure",				   
"Rend les joueurs insensibles aux explosions pour 15 secondes.\nContre-mesures: supporters, Spartiates, vaches.",},
new string[]{
"Bonus de vitesse",				   
"Augmente la vitesse du joueur pour 10 secondes.\nContre-mesures: vase."},
new string[]{
"Vase",				   
"Ralenti les joueurs.\nContre-mesures: Bonus de vitesse, pluie."},
new string[]{
"Clone",				   
"Ajoute des ballons sur le terrain.\nContre-mesures: blocs, pistolet à fusée."},
new string[]{
"Bloc",				   
"Crée un obstacle contre les joueurs et les ballons.\nContre-mesures: météorite, frappe aérienne, vaches."},
new string[]{
"Ralentissement du temps",	   
"Vous permet de comprendre ce qu'il se passe.\nContre-mesures: bonus de vitesse."},
new string[]{
"Météorite",			   
"Peut détruire les constructions ennemies.\nContre-mesures: armure."},
new string[]{
"Balle de feu",			   
"Le ballon brûle durant 5 secondes. Les gardiens ne peuvent\npas l'attraper. Contre-mesures: pluie, bloc."},
new string[]{
"Portail",			   
"Téléporte tout ce qui entre de.\nl'autre côté du terrain."},
new string[]{
"Mur de feu",		   
"Enflamme les joueurs, vaches et balles.\nContre-mesures: pluie."},
new string[]{
"Pluie",				   
"Eteind tout feu, lave la vase.\nbaissela précision des joueurs sous la pluie."},
new string[]{
"Carton rouge",		   
"Le joueur quitte le terrain durant 20 secondes.\nContre-mesures: supporters, blocs."},
new string[]{
"Supporters",				   
"Aide les adversaires surpassés.\nContre-mesures: OVNI, blocs, cage."},
new string[]{
"Spartiate",			   
"Un spartiate frappera l'adversaire qu'il croise.\nContre-mesures: cage, vaches, mines."},
new string[]{
"Cage",			   
"Isole un joueur pour 20 secondes.\nContre-mesures: météorite, frappe aérienne, vaches."},
new string[]{
"Canon",				   
"Attaque en tirant des balles! Dure 30 secondes.\nContre-mesures: météorite, vaches, portail."},
new string[]{
"Modification des poteaux",		   
"Donne la possibilité de déplacer n'importe quel\npoteau à l'endroit désiré."},
new string[]{
"Vaches",				   
"Détruit tout sur sa route.\nContre-mesures: OVNI, portail."},
new string[]{
"OVNI",			   
"Retire les joueurs, supporters et vaches du terrain.\nContre-mesures: pistolet à fusée."},
new string[]{
"Frappe aérienne",			   
"Peut détruire les constructions ennemies.\nContre-mesures: armure, pistolet à fusée."},
new string[]{
"Pistolet à fusée",			   
"Eloigne les balles, résiste à l'aviation. Dure 30 secondes.\nContre-mesures: météorite, frappe aérienne, vaches."},
new string[]{
"Tornade",				   
"Emporte les joueurs, les supporters,\nles vaches et les balles en l'air dans un large rayon."},
new string[]{
"Tourelle",				   
"Protège les buts. Dure 20 secondes.\nContre-mesures: armure, vaches, portail."},
new string[]{
"-",				   
"Ce talent sera débloqué lorsque vous aurez\nterminé le niveau 99."},




new string[]{
"Mina",				   
"Explota balones y jugadores que pisan sobre ella.\nContramedidas: armadura, vacas."},
new string[]{
"Armadura",				   
"Hace al jugador inmune a explosiones durante 15 segundos.\nContramedidas: fans, Espartanos, vacas.",},
new string[]{
"Incremento de Velocidad",				   
"Incrementa la velocidad del jugador durante 10 segundos.\nContramedidas: fango."},
new string[]{
"Fango",				   
"Retrasa a los jugadores.\nContramedidas: incremento de velocidad, lluvia."},
new string[]{
"Clon",				   
"Añade balones en el campo.\nContramedidas: bloque, pistola de bengalas."},
new string[]{
"Bloque",				   
"Crea un obstáculo para jugadores y balones.\nContramedidas: meteorito, ataque aéreo, vacas."},
new string[]{
"Retrasar el tiempo",	   
"Te permite comprender mejor lo que ocurre.\nContramedidas: incremento de velocidad."},
new string[]{
"Meteorito",			   
"Puede destruir las construcciones del oponente.\nContramedidas: armadura."},
new string[]{
"Bola de Fuego",			   
"El balón arde durante 5 segundos. Los porteros no\npueden cogerlo. Contramedidas: lluvia, bloque."},
new string[]{
"Portal",			   
"Teleporta todo lo que entra en el portal\nal lado opuesto del campo."},
new string[]{
"Muro de fuego",			   
"Inflama a los jugadores, vacas y balones.\nContramedidas: lluvia."},
new string[]{
"Lluvia",				   
"Apaga cualquier fuego, limpia el fango,\ndisminuye la precisión de los jugadores bajo la lluvia."},
new string[]{
"Tarjeta Roja",		   
"El jugador deja el campo durante 20 segundos.\nContramedidas: fans, bloques."},
new string[]{
"Fans",				   
"Te ayudarán a sobrepasar en número al oponente.\nContramedidas: OVNI, bloques, jaula."},
new string[]{
"Esparta",			   
"Un Espartano aplastará al enemigo en su avance.\nContramedidas: jaula, vacas, minas."},
new string[]{
"Jaula",			   
"Aísla los jugadores durante 20 segundos.\nContramedidas: meteorito, ataque aéreo, vacas."},
new string[]{
"Cañón",				   
"¡Ataque balístico! Dura 30 segundos.\nContramedidas: meteorito, vacas, portal."},
new string[]{
"Cambio de portería",		   
"La habilidad de mover cualquier portería\na donde la necesites."},
new string[]{
"Vacas",				   
"Destruyen todo a su paso.\nContramedidas: OVNI, portal."},
new string[]{
"OVNI",			   
"Retira jugadores, fans, y vacas del campo.\nContramedidas: pistola de bengalas."},
new string[]{
"Ataque aéreo",			   
"Puede destruir construcciones enemigas.\nContramedidas: armadura, pistola de bengalas."},
new string[]{
"Pistola de Bengalas",			   
"Patea balones, resiste a la aviación. Efectiva durante\n30 segundos. Contramedidas: meteorito, ataque aéreo, vacas."},
new string[]{
"Tornado",				   
"Eleva a jugadores, fans,\nvacas y balones en el aire con un gran alcance."},
new string[]{
"Torreta",				   
"Protege las porterías. Efectiva durante 20 segundos.\nContramedidas: armadura, portal, vacas."},
new string[]{
"-",				   
"Esta habilidad se desbloqueará\ntras completar el nivel 99."},
};
/// <summary>
/// Just above, abilsNames holds two-string entries, name first and description second, in five
/// language blocks of 25. This array has twenty-four entries labelled 1 to 24, the same count as
/// the named abilities before each block's "-" entry. Its values range from 2 to 20; for example,
/// entry 1 is 20, and entries 17, 23 and 24 are 2.
/// </summary>
public static int[] abilsCountPick = new int[]{

20,           // 1
20,           // 2
15,           // 3
20,           // 4
5,           // 5
15,           // 6
10,           // 7
10,           // 8
10,           // 9
10,           // 10
10,           // 11
10,           // 12
5,           // 13
10,         // 14
10,           // 15
5,           // 16
2,           // 17
5,           // 18
10,           // 19
10,         // 20
15,           // 21
5,         // 22
2,           // 23
2            // 24

};

/// <summary>
/// Written as a literal so that its first flag can start true while every other flag keeps bool's
/// default of false.
/// </summary>
public static  bool[] ProfileOpenedAbilities	= new bool[]  {true  ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false ,false };

/// <summary>
/// Lang_pts starts as a Russian-language string, the first of the five language orders used by the
/// text tables, and nothing in this class replaces it. The Countries array after it has forty
/// entries: thirty country names, two of them in Cyrillic, followed by ten entries that are not
/// country names.
/// </summary>
public static string Lang_pts = "шт.";
//=========================
public static string[] Countries = new string[]{"Australia", "Austria", "Belarus", "Bulgaria", "Canada", "Central Africa", "China PR", "Czech Republic", "England", "Finland", "France", "Georgia", "Germany", "Greece", "India", "Italy", "Japan", "Kazakhstan", "Norway", "Poland", "Romania", "Россия", "Scotland", "Slovakia", "South Africa", "Spain", "Sweden", "Turkey", "Україна","United States","Comunism","Bee","Sun","GreenPeace","Cloud","Night","Fashion","Kawaii","Medicine", "Pirates"};

//=========================
	public static void ChangeMoney (int Add) {
		// Add may be negative, and no lower bound is applied, so Add = -500 on a balance of 300
		// leaves Money at -200. Under C#'s default unchecked arithmetic, a sum past int.MaxValue
		// wraps around to a negative number.
		Money += Add;
		// MoneyCrypt is first set to the new Money and then replaced by (Money - 246) * 0.12452f,
		// worked out in float. For Money = 1000 that is 754 * 0.12452 ≈ 93.888, for Money = 246 it
		// is 0, and for Money = 0 it is -30.63192. This runs after Money += Add, so it always
		// reflects the updated total. Above 16,777,216 the int-to-float step can no longer
		// represent every whole number exactly.
		MoneyCrypt = Money; MoneyCrypt = (MoneyCrypt - 246 )*0.12452f;
		
		// Both AWE calls come after the update, so the two values passed on are derived from the
		// same new total. Calling ChangeMoney(0) still passes both values again.
		AWE.SAVE_int("Money",Money);
		// The derived float is passed under the key "EyeTex", not a money-named key, so anything
		// reading it back must use that exact key. This method only passes the value on and never
		// reads it.
		AWE.SAVE_float("EyeTex",MoneyCrypt);
	}
}

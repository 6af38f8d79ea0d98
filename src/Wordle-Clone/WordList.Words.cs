/*
 * Fills both word lists once, before WordList is first used. answers holds the words a round can
 * be dealt. words ends up holding the guess-only words followed by every answer.
 */
using System.Collections.Generic;

public static partial class WordList
{
	static WordList()
	{
		// Split(' ') cuts on single spaces, so each literal must keep exactly one space between
		// words and none at either end. A doubled or trailing space would add an empty string as a
		// word.
		answers = new List<string>("about above actor adult after again agree alarm alive allow alone apple award beach begin black blame blind block blood board brain bread break bring brown build carry catch cause chair cheap check chest child clean clear climb clock close cloud coast could count cover crane cream crowd dance dream drink drive earth empty enjoy enter equal event every faith field fight final floor focus force frame fresh fruit ghost glass grape grass green happy heart horse house light money mouse music night ocean paint party piano plant queen river smile snake stone table tiger train water world".Split(' '));
		words = new List<string>("angel ankle arrow bacon badge bagel baker beard beast berry blank blaze bloom bonus boost bound brave brick bride brief broom brush bunch cabin camel candy canoe cargo chalk charm chess cliff coral couch crisp curve daisy dough draft drama dwarf eagle elbow elder feast fence flame flute giant glove grain grove guard guest guide habit harsh hatch haven honey hotel index jelly jewel juice knife label lemon level magic maple march medal melon metal moose nerve noble novel nurse olive onion orbit pearl petal pilot plaza polar pouch prism prize pulse quest quiet quilt radar raven ridge rival robin royal salad scarf scout shelf shine slope solar spice squid stork storm sugar sweet thumb toast tulip uncle vapor vivid waltz whale wheat yacht zebra".Split(' '));
		// This runs after words is built, so every dealt answer is also in words. Nothing here
		// removes a word that appears in both literals.
		words.AddRange(answers);
	}
}

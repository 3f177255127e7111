CREATE TABLE `catprodserv_tmp`(
  `baseIVA` decimal(18,2) DEFAULT NULL,
  KEY `baseIVA` (`baseIVA`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci